using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
    /// <summary>
    /// Logs in to Nimble anonymously. On success the game hears OnNimbleInitializeInvokedSignal and,
    /// once the persona is known, the social flow starts (or the disabled-social flow ends the boot
    /// when the social system is off). On failure the game hears
    /// OnNimbleInitializeFailedWithoutIdentitySignal and the identity flow is retried after a delay.
    /// </summary>
    public class InitializeNimbleIdentityCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public IIxlaRiaConfig IxlaRiaConfig { get; set; }

        [Inject]
        public BootstrapController Controller { get; set; }

        [Inject]
        public OnNimbleInitializeInvokedSignal OnNimbleInitializeInvokedSignal { get; set; }

        [Inject]
        public OnNimbleInitializeFailedWithoutIdentitySignal OnNimbleInitializeFailedWithoutIdentitySignal { get; set; }

        [Inject]
        public NimbleNexusReadySignal NimbleNexusReadySignal { get; set; }

        [Inject]
        public StartSocialFlowSignal StartSocialFlowSignal { get; set; }

        [Inject]
        public StartDisabledSocialFlowSignal StartDisabledSocialFlowSignal { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Initialization: InitializeNimbleIdentity");
            Retain();
            NimbleNexusReadySignal.AddOnce(OnNexusReady);
            IxlaRiaWrapper.StartNimbleCommand("ConnectAnonymous", new NimbleCommand_ConnectAnonymous(), OnConnectAnonymous);
        }

        private void OnConnectAnonymous(Carrot.Command command)
        {
            if (command.IsSuccess)
            {
                IxlaRiaWrapper.ServiceStatus.NimbleInitializeInvoked = true;
                OnNimbleInitializeInvokedSignal.Dispatch();
                if (IxlaRiaWrapper.NimbleNexus.IsReady)
                {
                    // Logged in by an earlier flow: the ready signal will not come again.
                    NimbleNexusReadySignal.RemoveListener(OnNexusReady);
                    OnNexusReady();
                }
                return;
            }
            NimbleNexusReadySignal.RemoveListener(OnNexusReady);
            IxlaRiaWrapper.ServiceStatus.NimbleInitializeFailedWithoutIdentityInvoked = true;
            OnNimbleInitializeFailedWithoutIdentitySignal.Dispatch();
            Controller.RetryInitializeNimbleIdentity();
            Fail();
        }

        private void OnNexusReady()
        {
            if (IxlaRiaConfig.SocialSystemEnabled)
            {
                StartSocialFlowSignal.Dispatch();
            }
            else
            {
                StartDisabledSocialFlowSignal.Dispatch();
            }
            Release();
        }
    }
}
