namespace BravoNor.Engine.Data {
    public class QuestProgression {
        public enum ProgressionState {
            None,
            Available,
            Active,
            ReadyToComplete,
            Completed
        }
    }
}
