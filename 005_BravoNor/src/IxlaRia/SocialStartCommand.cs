using strange.extensions.command.impl;

namespace IxlaRia
{
    /// <summary>
    /// Starts the identity flow. With NoEmbed the social system is switched off, so once the
    /// identity is in place the flow ends without connecting the social services.
    /// </summary>
    public class SocialStartCommand : Command
    {
        [Inject]
        public SocialStartConfig Config { get; set; }

        [Inject]
        public IIxlaRiaConfig IxlaRiaConfig { get; set; }

        [Inject]
        public StartIdentityFlowSignal StartIdentityFlowSignal { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Initialization: SocialStart " + Config);
            IxlaRiaConfig.SocialSystemEnabled = Config != SocialStartConfig.NoEmbed;
            StartIdentityFlowSignal.Dispatch();
        }
    }
}
