using strange.extensions.command.impl;

namespace IxlaRia
{
    internal class ChallengeEventRecordRecievedCommand : Command
    {
        [Inject]
        public NimbleService_ChallengeService.ChallengeEvent Message { get; set; }
        
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }
            
        public override void Execute()
        {
            ChallengeManager.OnReceiveChallengeMessage(Message);
        }
    }
}
