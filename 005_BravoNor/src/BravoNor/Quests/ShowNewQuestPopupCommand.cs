/*
 * Queues the new-quest slide-in popup for the injected quest id without playing it; it goes in the
 * lower-priority queue and has tap-to-continue turned off.
 */
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class ShowNewQuestPopupCommand : HeroesCommand
    {
        [Inject] public string QuestId { private get; set; }
        [Inject] public QuestPopupAnimationQueue QuestPopupAnimationQueue { private get; set; }

        public override void Execute()
        {
            QuestPopupAnimationQueue.QueuePopup("Prefabs/UI/Quests/NewQuestSlideIn", QuestId, false, false);
        }
    }
}
