/*
 * Starts playing the popup queue; if a popup is already playing, the call does nothing.
 */
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class ShowQuestPopupsCommand : HeroesCommand
    {
        [Inject] public QuestPopupAnimationQueue QuestPopupAnimationQueue { private get; set; }

        public override void Execute()
        {
            QuestPopupAnimationQueue.PlayQueue();
        }
    }
}
