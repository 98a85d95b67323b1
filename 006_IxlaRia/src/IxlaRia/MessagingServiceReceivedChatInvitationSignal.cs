/*
 * Routes an incoming chat invitation to the chat service, which registers the invitation's channel
 * and binds it to a friend record.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class MessagingServiceReceivedChatInvitationSignal : strange.extensions.signal.impl.Signal<NimbleBridge_MessagingService.ChatInvitation>
    {
    }

    public class MessagingServiceReceivedChatInvitationCommand : Command
    {
        [Inject]
        public NimbleBridge_MessagingService.ChatInvitation ChatInvitation { private get; set; }
        
        [Inject]
        public NimbleService_ChatService ChatService { get; set; }

        public override void Execute()
        {
            // No fallback name is passed, so a nameless channel makes the chat service fetch its
            // members before binding.
            ChatService.OnChannelReceived(ChatInvitation.channel);

            IxlaRiaLog.Log("==> MessagingServiceReceivedChatInvitationCommand: " + ChatInvitation.ToString());
        }
    }
}
