/*
 * Queues the quest-complete popup for the injected quest id in the completion queue, passing
 * TapThrough as its tap-to-continue flag; playback waits for PlayQueue.
 */
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class ShowQuestCompletePopupCommand : HeroesCommand
    {
        [Inject] public string QuestId { private get; set; }
        [Inject] public bool TapThrough { private get; set; }
        [Inject] public QuestPopupAnimationQueue QuestPopupAnimationQueue { private get; set; }

        public override void Execute()
        {
            QuestPopupAnimationQueue.QueuePopup("Prefabs/UI/Quests/QuestCompletePopup", QuestId, TapThrough, true);
        }
    }
}
