using strange.extensions.command.impl;

namespace IxlaRia
{
    /// <summary>
    /// Runs the response's connected action when Nimble reports the network up, else its
    /// not-connected action.
    /// </summary>
    public class SocialNetworkConnectionGateCommand : Command
    {
        [Inject]
        public SocialNetworkConnectionGateResponse Response { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            IxlaRiaWrapper.LastConnectionGateResponse = Response;
            bool connected = IxlaRiaWrapper.NimbleNetworkWrapper.GetNetworkStatus() == NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
            System.Action action = connected ? Response.NetworkConnectedAction : Response.NetworkNotConnectedAction;
            if (action != null)
            {
                action();
            }
        }
    }
}
