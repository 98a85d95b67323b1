/*
 * Payload-free signal type, kept separate so bindings and injection can tell it apart.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Supersonic
{
  public class ShowFakeAdScreenSignal : Signal
  {
  }
}
