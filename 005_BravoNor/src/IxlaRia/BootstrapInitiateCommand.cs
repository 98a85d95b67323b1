using strange.extensions.command.impl;

namespace IxlaRia
{
    /// <summary>
    /// BootstrapController.RetryInitializeNimbleIdentity redispatches this after a delay, which
    /// reruns the whole identity sequence.
    /// </summary>
    public class StartIdentityFlowSignal : strange.extensions.signal.impl.Signal
    {
        public StartIdentityFlowSignal()
            : base()
        {
        }
    }

    /// <summary>
    /// Initiate stuff for the bootstrap flows
    /// </summary>
    public class BootstrapInitiateCommand : Command
    {
        public BootstrapInitiateCommand()
            : base()
        {
        }

        // This command only gets dispatched in bootstrap flows in a sequence. We need to update the controller here.
        [Inject]
        public BootstrapController Controller { get; set; }

        /// <summary>
        /// As the first command of the identity sequence, this makes IsConnectionInProgress true
        /// before Nimble identity setup runs.
        /// </summary>
        public override void Execute()
        {
            Controller.InitiateBootstrapFlow();
        }
    }
}
