using strange.extensions.signal.impl;

namespace BravoNor.UI
{
  /// <summary>
  /// The request the player waited on has been answered.
  /// </summary>
  public class HideForegroundNetworkRequestSpinnerSignal : Signal { }
}
