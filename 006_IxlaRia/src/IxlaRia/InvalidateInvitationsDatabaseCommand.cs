/*
 * Clears the invitations database, which has the FriendsDatabase type, from the injected wrapper
 * when its signal fires.
 */
namespace IxlaRia {
    public class InvalidateInvitationsDatabaseSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class InvalidateInvitationsDatabaseCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            FriendsDatabase invitationsDatabase = IxlaRiaWrapper.GetInvitationsDatabase();

            // Skips the clear when the wrapper returns no database.
            if (invitationsDatabase != null) {
                invitationsDatabase.Clear();
            }
        }
    }
}
