/*
 * Requests a completion check for each active quest of the signed-in player: it reads the player
 * id, asks the quest provider for that player's active quest ids, and dispatches the check signal
 * once per id.
 */
using BravoNor.Application;
using BravoNor.Identity;
using BravoNor.Multiplayer.Identity;

namespace BravoNor.Quests
{
    public class CheckAllActiveQuestCompletionCommand : HeroesCommand
    {
        [Inject] public AuthedIdentityProvider IdentityProvider { private get; set; }
        [Inject] public CheckQuestCompletionSignal CheckQuestCompletionSignal { private get; set; }
        [Inject] public QuestProvider QuestProvider { private get; set; }
        
        public override void Execute()
        {
            string playerId = IdentityProvider.GetIdentity();

            var activeQuests = QuestProvider.GetActiveQuests(playerId);
            foreach (string questId in activeQuests)
            {
                // The flag is passed as true for every quest, and an empty active list dispatches
                // nothing.
                CheckQuestCompletionSignal.Dispatch(questId, true);               
            }
        }   
    }
}
