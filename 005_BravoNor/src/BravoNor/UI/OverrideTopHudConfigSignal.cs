using strange.extensions.signal.impl;

namespace BravoNor.UI
{
  /// <summary>
  /// Signal carrying a TopHudConfig, a separate type from ApplyTopHudConfigSignal so each can be
  /// bound on its own.
  /// </summary>
  public class OverrideTopHudConfigSignal : Signal<TopHudConfig>
  {
  }
}
