/*
 * Runs on a successful friends fetch, as bound in MessagingServiceBinder, and has the chat service
 * re-match its open channels to friend records.
 */
using strange.extensions.command.impl;
using strange.extensions.command.api;

namespace IxlaRia
{
    public class UpdateChannelsOnFriendsReceivedCommand : Command
    {
        [Inject]
        public NimbleService_ChatService ChatService { get; set; }

        public override void Execute()
        {
            ChatService.FriendsListUpdated();
            IxlaRiaLog.Log("==> UpdateChannelsOnFriendsReceivedCommand");
        }
    }
}
