namespace BravoNor.Engine.Utilities {
    /// <summary>The player's place in the first-time funnel, saved between runs.</summary>
    public class FunnelPersistence {
        public int FunnelVersion;
        public int LastCompletedFunnelEvent;
        public int TimeSpentSoFarOnCurrentEvent;
    }
}
