/*
 * Parameterless signal the recycle mediator dispatches once the inventory sync after a sale has
 * completed.
 */
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
  public class SellAllCardsSucceededSignal : Signal { }
}
