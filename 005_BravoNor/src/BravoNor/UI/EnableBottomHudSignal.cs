using strange.extensions.signal.impl;

namespace BravoNor.UI
{
  /// <summary>
  /// Payload-free signal; BottomHudViewMediator listens for it to unlock the bottom HUD buttons.
  /// </summary>
  public class EnableBottomHudSignal : Signal
  {
  }
}
