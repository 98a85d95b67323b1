/*
 * Queues the quest-progressed popup for the injected quest id, using TapThrough as the tap flag.
 * It goes in the completion queue, so it plays ahead of new-quest popups.
 */
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class ShowQuestProgressedPopupCommand : HeroesCommand
    {
        [Inject] public string QuestId { private get; set; }
        [Inject] public bool TapThrough { private get; set; }
        [Inject] public QuestPopupAnimationQueue QuestPopupAnimationQueue { private get; set; }

        public override void Execute()
        {
            QuestPopupAnimationQueue.QueuePopup("Prefabs/UI/Quests/QuestProgressedPopup", QuestId, TapThrough, true);
        }
    }
}
