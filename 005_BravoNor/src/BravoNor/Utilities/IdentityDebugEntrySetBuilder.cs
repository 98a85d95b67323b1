using BravoNor.Social;

namespace BravoNor.Utilities
{
    /// <summary>
    /// The Identity scope's entries: the social framework keeps its own cheats, so the one entry
    /// opens their menu (the Carrot cheat menu).
    /// </summary>
    public class IdentityDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public SocialService SocialService { private get; set; }

        public IdentityDebugEntrySetBuilder()
            : base("Identity")
        {
        }

        protected override void AddEntries(DebugEntryNode scope)
        {
            scope.AddChild(ActionEntry("Social cheat menu", SocialService.CheatShowMenu));
        }
    }
}
