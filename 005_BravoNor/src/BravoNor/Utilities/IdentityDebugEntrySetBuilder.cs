namespace BravoNor.Utilities
{
    /// <summary>
    /// The Identity scope's entries: the player's identity; the social framework keeps its own cheats (the Carrot menu), so none.
    /// </summary>
    public class IdentityDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        public IdentityDebugEntrySetBuilder()
            : base("Identity")
        {
        }
    }
}
