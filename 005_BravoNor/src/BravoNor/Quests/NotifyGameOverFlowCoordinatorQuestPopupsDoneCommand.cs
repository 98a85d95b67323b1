/*
 * Makes one call to the injected game-over flow coordinator to report that the quest popups are
 * done, and holds no state of its own.
 */
using BravoNor.GameOver;
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class NotifyGameOverFlowCoordinatorQuestPopupsDoneCommand : HeroesCommand
    {
        [Inject] public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }
        
        public override void Execute()
        {
            GameOverFlowCoordinator.HandleQuestPopupsDone();
        }
    }
}
