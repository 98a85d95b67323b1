/*
 * Resets the shared controller's retry delay and attempt count after messaging or presence
 * reconnects, so the next service's retries start fresh.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class RTMComponentReconnectedCommand : Command
    {
        [Inject]
        public ReconnectRTMComponentsController ReconnectController { get; set; }

        public override void Execute()
        {
            ReconnectController.ResetRetryDelayAndAttempts();
        }
    }
}
