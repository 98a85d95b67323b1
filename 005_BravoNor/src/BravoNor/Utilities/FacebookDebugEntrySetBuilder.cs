namespace BravoNor.Utilities
{
    /// <summary>
    /// The Facebook scope's entries: Facebook; the social framework keeps its own cheats (the Carrot menu), so none.
    /// </summary>
    public class FacebookDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        public FacebookDebugEntrySetBuilder()
            : base("Facebook")
        {
        }
    }
}
