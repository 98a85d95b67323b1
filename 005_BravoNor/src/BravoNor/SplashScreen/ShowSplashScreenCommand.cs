/*
 * Fills the injected loadable screen with the splash and build-version prefabs, names it Splash,
 * asks the screen loader to overlay it, and records the splash funnel event.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Progression;

namespace BravoNor.SplashScreen
{
    public class ShowSplashScreenCommand : HeroesCommand
    {
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public FunnelProgressTracker FunnelProgressTracker { private get; set; }
        [Inject] public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/SplashScreenUI");
            Screen.PrefabPaths.Add("Prefabs/UI/BuildVersion");
            Screen.Name = "Splash";
            ScreenLoader.OverlayScreenAsync(Screen);
            // Recorded right after the overlay call returns, without waiting for the screen
            // itself.
            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.HeroesSplash);
        }
    }
}
