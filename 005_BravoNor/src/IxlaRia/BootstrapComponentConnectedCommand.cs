/*
 * Resets the shared BootstrapController's retry backoff, so the next failure starts again from the
 * initial delay.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;

namespace IxlaRia
{
    public class BootstrapComponentConnectedCommand : Command
    {
        public BootstrapComponentConnectedCommand()
            : base()
        {
        }

        [Inject]
        public BootstrapController Controller { get; set; }

        public override void Execute()
        {
            Controller.ResetRetryDelayAndAttempts();
        }
    }
}
