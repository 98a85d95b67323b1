/*
 * Hands messaging setup recovery to the injected BootstrapController by calling
 * RetrySetupMessagingService; the command does no retry work itself.
 */
using Carrot;
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia
{
    public class CustomMessageServiceSetupFailedCommand : strange.extensions.command.impl.Command
    {
        public CustomMessageServiceSetupFailedCommand()
        {}

        [Inject]
        public BootstrapController Controller{get; set;}

        public override void Execute()
        {
            Controller.RetrySetupMessagingService();
        }
    }
}
