/*
 * Ends pack opening. If the screen config carries its own completion callback, only that runs.
 * Otherwise the screen named "PackOpeningScreen" is popped and the game-over flow is told that
 * opening finished.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.GameOver;

namespace BravoNor.PackOpening
{
    public class PackOpeningFinishedCommand : HeroesCommand
    {
        [Inject] public PackOpeningScreenConfig Config { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }
        
        [Inject]
        public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

        public override void Execute()
        {
            if (Config.OnComplete != null)
            {
                Config.OnComplete();
            }
            else
            {
                ScreenLoader.PopScreenByName("PackOpeningScreen");
                GameOverFlowCoordinator.HandlePackOpeningFinished();
            }
        }
    }
}
