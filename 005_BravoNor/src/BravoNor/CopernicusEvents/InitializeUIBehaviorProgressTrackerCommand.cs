/*
 * Command whose execution only initializes the injected UIBehaviorProgressTracker, so the tracker
 * must be bound before this command runs.
 */
using BravoNor.Application;

namespace BravoNor.CopernicusEvents
{
    public class InitializeUIBehaviorProgressTrackerCommand : HeroesCommand
    {
        [Inject]
        public UIBehaviorProgressTracker UIBehaviorProgressTracker { private get; set; }

        public override void Execute()
        {
            UIBehaviorProgressTracker.Initialize();
        }
    }
}
