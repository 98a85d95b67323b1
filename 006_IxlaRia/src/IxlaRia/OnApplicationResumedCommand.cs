/*
 * On resume, logs and dispatches PresenceBroadcastLastSignal, leaving the rebroadcast to whatever
 * command is bound to it.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class OnApplicationResumedCommand : Command
    {
        [Inject]
        public PresenceBroadcastLastSignal BroadcastLastPlayerPresence { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Application Resumed");
            BroadcastLastPlayerPresence.Dispatch();
        }
    }
}
