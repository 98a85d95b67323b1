/*
 * Starts the connect request through IxlaRiaWrapper and reports its outcome by signal, keeping
 * itself alive across the wait.
 */
using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
    /// <summary>
    /// Connects the friends notification service; the answer dispatches the connected or the
    /// failed signal.
    /// </summary>
    public class FriendNotificationsServiceSetupCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public FriendNotificationsConnectedSignal FriendNotificationsConnectedSignal { get; set; }

        [Inject]
        public SetupFriendNotificationsServiceFailedSignal SetupFriendNotificationsServiceFailedSignal { get; set; }

        public override void Execute()
        {
            // Retain holds the command, and any sequence it runs in, until the callback arrives.
            Retain();
            IxlaRiaWrapper.StartNimbleCommand("ConnectToFriendNotificationsService", new NimbleCommand_ConnectToFriendNotificationsService(), OnConnected);
        }

        private void OnConnected(Carrot.Command command)
        {
            if (command.IsSuccess)
            {
                FriendNotificationsConnectedSignal.Dispatch();
            }
            else
            {
                SetupFriendNotificationsServiceFailedSignal.Dispatch();
            }
            // Released on success and failure alike, after the signal, so listeners run before the
            // command is finished.
            Release();
        }
    }
}
