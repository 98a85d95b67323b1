/*
 * On pause, logs and broadcasts through the wrapper an Offline presence message built by
 * IxlaRiaUser, passing null as the second argument.
 */
using strange.extensions.command.impl;
using IxlaRia;

namespace IxlaRia
{
    public class OnApplicationPausedCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Application Paused");
            string presenceMessage = IxlaRiaUser.BuildUserPresenceMessage(UserPresenceStandardStatusID.Offline);

            IxlaRiaWrapper.BroadcastPlayerPresence(presenceMessage, null);
        }
    }
}
