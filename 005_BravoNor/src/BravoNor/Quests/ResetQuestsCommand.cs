/*
 * Wipes all stored quest progress and then reloads the available quests, so the reload runs after
 * the progress is gone.
 */
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class ResetQuestsCommand : HeroesCommand
    {
        [Inject] public QuestProvider QuestProvider { private get; set; }
        [Inject] public QuestProgressProvider QuestProgressProvider { private get; set; }
        
        public override void Execute()
        {
            QuestProgressProvider.UnsafeClearAllProgress();
            QuestProvider.LoadAvailableQuests();
        }
    }
}
