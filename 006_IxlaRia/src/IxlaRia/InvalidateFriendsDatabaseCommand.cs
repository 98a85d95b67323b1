/*
 * Clears the friends database held by the injected wrapper when its signal fires.
 */
namespace IxlaRia {
    public class InvalidateFriendsDatabaseSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class InvalidateFriendsDatabaseCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            FriendsDatabase invitationsDatabase = IxlaRiaWrapper.GetFriendsDatabase();

            // The wrapper may return no database; then nothing is cleared.
            if (invitationsDatabase != null) {
                invitationsDatabase.Clear();
            }
        }
    }
}
