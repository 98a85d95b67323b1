/*
 * Mediator that hands the injected prologue view to its narrative base class through GetView, and
 * whose HandleDone override dispatches the signal for whatever follows the splash screen.
 */
using BravoNor.Common;
using BravoNor.SplashScreen;

namespace BravoNor.SplashScreen
{
    public class PrologueNarrativeViewMediator : NarrativeScreenViewMediator
    {
        [Inject] public PrologueNarrativeView View { private get; set; }
		[Inject] public ShowWhateverIsAfterTheSplashScreenSignal ShowWhateverIsAfterTheSplashScreenSignal { private get; set; }

        protected override void HandleDone()
        {
            ShowWhateverIsAfterTheSplashScreenSignal.Dispatch();
        }

        protected override NarrativeScreenView GetView()
        {
            return View;
        }
    }
}
