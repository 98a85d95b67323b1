/*
 * Final step of the reconnect chain. It clears the controller's reconnecting flag so later socket
 * losses start a new chain, dispatches PresenceBroadcastLastSignal, and resubscribes to friends
 * presence with a null argument.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ReconnectRTMComponentsDoneCommand : Command
    {
        [Inject]
        public ReconnectRTMComponentsController ReconnectController { get; set; }

        [Inject]
        public PresenceBroadcastLastSignal PresenceBroadcastLastSignal { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }


        public override void Execute()
        {
            ReconnectController.OnConnectionsRestored();
            PresenceBroadcastLastSignal.Dispatch();
            IxlaRiaWrapper.ReSubscribeToFriendsPresence(null);
        }
    }
}
