namespace BravoNor.Utilities
{
    /// <summary>
    /// The Quest scope's entries: the switch that unlocks the zombie headquarters whatever the
    /// player's quests (also set by the automation's UnlockZombieHq cheat).
    /// </summary>
    public class QuestDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        public static bool DirtyHackForceUnlockHq;

        public QuestDebugEntrySetBuilder()
            : base("Quest")
        {
        }

        protected override void AddEntries(DebugEntryNode scope)
        {
            scope.AddChild(new BoolDataDebugEntryNode("Force unlock zombie HQ", () => DirtyHackForceUnlockHq, value => DirtyHackForceUnlockHq = value));
        }
    }
}
