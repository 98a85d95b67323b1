namespace BravoNor.Utilities
{
    /// <summary>
    /// The PvE scope's entries: the campaign's nodes; this build has no campaign, so none.
    /// </summary>
    public class PveMenuDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        public PveMenuDebugEntrySetBuilder()
            : base("PvE")
        {
        }
    }
}
