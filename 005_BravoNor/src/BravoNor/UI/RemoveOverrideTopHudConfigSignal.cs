using strange.extensions.signal.impl;

namespace BravoNor.UI
{
  /// <summary>
  /// Payload-free signal type, kept separate so bindings and injection can tell it apart.
  /// </summary>
  public class RemoveOverrideTopHudConfigSignal : Signal
  {
  }
}
