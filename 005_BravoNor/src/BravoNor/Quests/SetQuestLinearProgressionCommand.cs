/*
 * Moves the quest state to a chosen point in the linear quest line. It dispatches the quest reset,
 * rewrites the linear quest tags to the injected Progress, and then reloads the available quests
 * after the tags have changed.
 */
using BravoNor.Application;

namespace BravoNor.Quests
{
    public class SetQuestLinearProgressionCommand : HeroesCommand
    {
        [Inject] public int Progress { private get; set; }
        [Inject] public ResetQuestsSignal ResetQuestsSignal { private get; set; }
        [Inject] public QuestUtils QuestUtils { private get; set; }
        [Inject] public QuestProvider QuestProvider { private get; set; }

        public override void Execute()
        {
            ResetQuestsSignal.Dispatch();

            QuestUtils.UnsafeSetLinearQuestProgress(Progress);

            QuestProvider.LoadAvailableQuests();
        }
    }
}
