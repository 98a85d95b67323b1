namespace BravoNor.Engine.Utilities {
    /// <summary>The UI behaviour in progress, saved between runs.</summary>
    public class UIBehaviorProgressPersistence {
        public int UIBehaviorEntrySource;
        public int UIBehaviorType;
        public int TimeSpentSoFarOnCurrentEvent;
    }
}
