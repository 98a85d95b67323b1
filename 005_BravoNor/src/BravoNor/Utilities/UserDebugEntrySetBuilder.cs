/*
 * Builds the debug scope named User with one action entry. The signal's Dispatch is passed as the
 * action, so each press dispatches ResetPlayerSignal.
 */
namespace BravoNor.Utilities
{
    /// <summary>
    /// The User scope's entries: resetting the player.
    /// </summary>
    public class UserDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public ResetPlayerSignal ResetPlayerSignal { private get; set; }

        public UserDebugEntrySetBuilder()
            : base("User")
        {
        }

        protected override void AddEntries(DebugEntryNode scope)
        {
            scope.AddChild(ActionEntry("Reset player", ResetPlayerSignal.Dispatch));
        }
    }
}
