/*
 * Parameterless signal with no payload, so whatever responds to it must gather its own data.
 */
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
  public class ShowRecycleExtraCardsScreenSignal : Signal { }
}
