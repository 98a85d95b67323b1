/*
 * Connects the fake ad screen's close button to navigation. A close press pops the top screen
 * through ScreenLoader and then dispatches FakeAdScreenClosedSignal. OnRemove detaches the same
 * handler that OnRegister attaches.
 */
using BravoNor.Common;
using BravoNor.Game;
using strange.extensions.mediation.impl;

namespace BravoNor.Supersonic
{
  public class FakeAdScreenMediator : Mediator
  {
    [Inject] public FakeAdScreenView View { private get; set; }
    [Inject] public ScreenLoader ScreenLoader { private get; set; }
    [Inject] public FakeAdScreenClosedSignal FakeAdScreenClosedSignal { private get; set; }

    public override void OnRegister()
    {
      base.OnRegister();
      View.CloseButtonPressedSignal.AddListener(OnClosePressed);
    }

    public override void OnRemove()
    {
      base.OnRemove();
      View.CloseButtonPressedSignal.RemoveListener(OnClosePressed);
    }

    private void OnClosePressed()
    {
      // The pop runs before the dispatch, so listeners run after the screen has been removed.
      ScreenLoader.PopScreen();
      FakeAdScreenClosedSignal.Dispatch();
    }
  }
}
