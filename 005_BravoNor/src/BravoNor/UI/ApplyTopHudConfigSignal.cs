/*
 * Signal that carries a TopHudConfig, typed separately so it can be bound and injected on its own.
 */
using strange.extensions.signal.impl;

namespace BravoNor.UI
{
  public class ApplyTopHudConfigSignal : Signal<TopHudConfig>
  {
  }
}
