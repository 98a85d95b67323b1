using UnityEngine;

namespace BravoNor.Utilities
{
    /// <summary>
    /// The Performance scope's entries: doubling the game's speed and setting it back.
    /// </summary>
    public class PerformanceDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        public PerformanceDebugEntrySetBuilder()
            : base("Performance")
        {
        }

        protected override void AddEntries(DebugEntryNode scope)
        {
            scope.AddChild(ActionEntry("Speed up game", () => Time.timeScale *= 2));
            scope.AddChild(ActionEntry("Reset game speed", () => Time.timeScale = 1));
        }
    }
}
