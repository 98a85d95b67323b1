/*
 * Fetching the inbox messages through the wrapper serves as the connection test. Success
 * dispatches InboxNotificationsConnectedSignal, which runs BootstrapComponentConnectedCommand.
 */
using strange.extensions.command.impl;
using NimbleCommands;

namespace IxlaRia
{
    /// <summary>
    /// Connects the inbox by fetching its messages; a failure is retried through the bootstrap
    /// controller.
    /// </summary>
    public class InboxNotificationServiceConnectCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public BootstrapController Controller { get; set; }

        [Inject]
        public InboxNotificationsConnectedSignal InboxNotificationsConnectedSignal { get; set; }

        public override void Execute()
        {
            // Retained until the fetch answers.
            Retain();
            IxlaRiaWrapper.StartNimbleCommand("FetchInboxMessages", new NimbleCommand_FetchInboxMessages(), OnFetched);
        }

        private void OnFetched(Carrot.Command command)
        {
            if (command.IsSuccess)
            {
                InboxNotificationsConnectedSignal.Dispatch();
            }
            else
            {
                // A failure dispatches no signal; the bootstrap controller's retry takes over.
                Controller.RetrySetupInboxNotificationService();
            }
            // Released on both paths after the result has been handed on.
            Release();
        }
    }
}
