/*
 * Starts the reconnect chain on a socket loss only when AntConfig.SocialSystemEnabled is set;
 * otherwise nothing happens. The controller ignores repeats while a reconnect is already running.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ReconnectOnSocketConnectionLostSignal : strange.extensions.signal.impl.Signal
    {
    }

    public class ReconnectOnSocketConnectionLostCommand : Command
    {
        [Inject]
        public ReconnectRTMComponentsController ReconnectComponentsController { get; set; }

        [Inject]
        public AntConfig AntConfig { get; set; }

        public override void Execute()
        {
            if (AntConfig.SocialSystemEnabled)
            {
                ReconnectComponentsController.OnSocketConnectionLost();
            }
        }
    }

}
