/*
 * Registers the messaging pieces with the StrangeIoC context: the messaging, chat and challenge
 * services as singletons, and six signal-to-command pairs that route messaging events into
 * commands. Because the services are singletons, every command that injects
 * NimbleService_ChatService works on the same open-channel list and friend bindings.
 */
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.command.api;

namespace IxlaRia
{
    public class MessagingServiceBinder : BinderHelper
    {
        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // Singletons
            injectionBinder.Bind<NimbleMessagingService>().ToSingleton();
			injectionBinder.Bind<NimbleService_ChatService>().ToSingleton();
			injectionBinder.Bind<NimbleService_ChallengeService>().ToSingleton();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        {
			//Nothing to bind.
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<CustomMessageReceivedSignal>().To<CustomMessageReceivedCommand>();
			commandBinder.Bind<MessagingServiceReceivedChannelsInfoSignal>().To<MessagingServiceReceivedChannelsInfoCommand>();
			commandBinder.Bind<MessagingServiceReceivedChatInvitationSignal>().To<MessagingServiceReceivedChatInvitationCommand>();
			// A successful friends fetch runs UpdateChannelsOnFriendsReceivedCommand, which
			// re-matches open chat channels to the new friend records.
			commandBinder.Bind<FriendsFetchedSucessfullySignal>().To<UpdateChannelsOnFriendsReceivedCommand>();
			commandBinder.Bind<ChannelMessageSendSignal>().To<ChannelMessageSendCommand>();
			commandBinder.Bind<ChannelHistoryFetchSignal>().To<ChannelHistoryFetchCommand>();
        }
    }
}
