/*
 * Payload-free signal that FakeAdScreenMediator dispatches after popping the fake ad screen.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Supersonic
{
  public class FakeAdScreenClosedSignal : Signal
  {
  }
}
