using System.Collections.Generic;

namespace BravoNor.Engine.Data {
    /// <summary>
    /// A player's progression on one quest: its state and the progress on each of its events.
    /// </summary>
    public class QuestProgression {
        public enum ProgressionState {
            None,
            Available,
            Active,
            ReadyToComplete,
            Completed
        }

        public ProgressionState State;
        public List<QuestEventProgression> EventProgress = new List<QuestEventProgression>();
    }
}
