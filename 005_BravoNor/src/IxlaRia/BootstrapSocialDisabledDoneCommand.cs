using strange.extensions.command.impl;

namespace IxlaRia
{
    public class StartDisabledSocialFlowSignal : strange.extensions.signal.impl.Signal
    {
        public StartDisabledSocialFlowSignal() : base()
        {
        }
    }

    /// <summary>
    /// Ends the flow used when social is disabled. It clears the connecting flag and caches the
    /// identity, but starts none of the friend or presence work that BootstrapDoneCommand does.
    /// </summary>
    public class BootstrapSocialDisabledDoneCommand : Command
    {
        public BootstrapSocialDisabledDoneCommand()
            : base()
        {
        }

        // This command only gets dispatched in bootstrap flows and in a sequence. We need to update the controller here.
        [Inject]
        public BootstrapController Controller { get; set; }

        [Inject]
        public CachePlayerIdentitySignal CachePlayerIdentitySignal { get; set; }

        public override void Execute()
        {
            Controller.OnBootstrapFlowComplete();

            // Cache the player's identity
            CachePlayerIdentitySignal.Dispatch();
        }
    }
}
