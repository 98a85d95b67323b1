/*
 * Runs on InitiateReconnectServicesSignal and asks the injected messaging service to reconnect. It
 * waits for no reply.
 */
using strange.extensions.command.impl;
using Multiplayer;

namespace IxlaRia
{
    public class ReconnectMessagingServiceCommand : Command
    {
        [Inject]
        public NimbleMessagingService MessagingService { get; set; }

        public override void Execute()
        {
            MessagingService.Reconnect();
        }
    }
}
