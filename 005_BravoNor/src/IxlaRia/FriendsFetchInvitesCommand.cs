using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
    /// <summary>
    /// Fetches the inbound friend invitations into the invitations database.
    /// </summary>
    public class FriendsFetchInvitesCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            IxlaRiaWrapper.StartNimbleCommand("UpdateInvitationsDatabase", new NimbleCommand_UpdateInvitationsDatabase(), null);
        }
    }
}
