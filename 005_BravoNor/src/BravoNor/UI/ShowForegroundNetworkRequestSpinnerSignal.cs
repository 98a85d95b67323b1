using strange.extensions.signal.impl;

namespace BravoNor.UI
{
  /// <summary>
  /// A request the player waits on has gone out.
  /// </summary>
  public class ShowForegroundNetworkRequestSpinnerSignal : Signal { }
}
