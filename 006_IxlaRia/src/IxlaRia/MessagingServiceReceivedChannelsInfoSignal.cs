/*
 * Carries the channel array from a successful messaging connect to a command that hands the same
 * array to both the chat and the challenge service.
 */
using IxlaRia;
using strange.extensions.command.impl;
using strange.extensions.command.api;

namespace IxlaRia
{
    public class MessagingServiceReceivedChannelsInfoSignal : strange.extensions.signal.impl.Signal<NimbleBridge_MessagingChannel[]>
    {
    }

    public class MessagingServiceReceivedChannelsInfoCommand : Command
    {
        [Inject]
        public NimbleBridge_MessagingChannel[] Channels { get; set; }

        [Inject]
        public NimbleService_ChatService ChatService { get; set;}

        [Inject]
        public NimbleService_ChallengeService ChallengeService { get; set; }

        public override void Execute()
        {
            // Chat goes first; the challenge service's OnConnect does nothing with the channels.
            ChatService.OnConnect(Channels);
            ChallengeService.OnConnect(Channels);
        }
    }
}
