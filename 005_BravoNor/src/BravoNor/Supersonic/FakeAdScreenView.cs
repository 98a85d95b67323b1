/*
 * View with a single close action: a UI event calls OnCloseButtonPressed, which sends the press to
 * the mediator through CloseButtonPressedSignal.
 */
using BravoNor.Application;
using BravoNor.Game;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Supersonic
{
  public class FakeAdScreenView : View
  {
    public readonly Signal CloseButtonPressedSignal = new Signal();

    public void OnCloseButtonPressed()
    {
      CloseButtonPressedSignal.Dispatch();
    }
  }
}
