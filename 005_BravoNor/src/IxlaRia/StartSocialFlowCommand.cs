/*
 * Brings up the enabled social services strictly one at a time by holding their setup signals in a
 * queue and advancing it each time a service reports it is connected. Execute builds the queue
 * from the config, registers SetupNextService once on each enabled service's connected signal,
 * then starts the first service. When the queue runs empty the command dispatches
 * BootstrapDoneSignal and releases itself.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Connects the social services one after the other (messaging, presence, friends
    /// notifications, inbox; those the config leaves off are skipped) and then dispatches
    /// BootstrapDoneSignal. A service that fails is retried by its failed command through
    /// BootstrapController, so each step waits for its connected signal.
    /// </summary>
    public class StartSocialFlowCommand : Command
    {
        [Inject]
        public IIxlaRiaConfig IxlaRiaConfig { get; set; }

        [Inject]
        public CustomMessageServiceSetupSignal CustomMessageServiceSetupSignal { get; set; }

        [Inject]
        public PresenceServiceSetupSignal PresenceServiceSetupSignal { get; set; }

        [Inject]
        public FriendNotificationsServiceSetupSignal FriendNotificationsServiceSetupSignal { get; set; }

        [Inject]
        public InboxNotificationServiceConnectSignal InboxNotificationServiceConnectSignal { get; set; }

        [Inject]
        public MessagingServiceConnectedSignal MessagingServiceConnectedSignal { get; set; }

        [Inject]
        public PresenceServiceConnectedSignal PresenceServiceConnectedSignal { get; set; }

        [Inject]
        public FriendNotificationsConnectedSignal FriendNotificationsConnectedSignal { get; set; }

        [Inject]
        public InboxNotificationsConnectedSignal InboxNotificationsConnectedSignal { get; set; }

        [Inject]
        public BootstrapDoneSignal BootstrapDoneSignal { get; set; }

        /// <summary>
        /// Pending setup signals in dispatch order; each is taken off the front as its service is
        /// started.
        /// </summary>
        private readonly List<Signal> ServicesToSetup = new List<Signal>();

        public override void Execute()
        {
            IxlaRiaLog.Log("Initialization: StartSocialFlow");
            // Keeps the command alive after Execute returns, because the services connect later;
            // the matching Release is in SetupNextService.
            Retain();
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnableMessagingService))
            {
                ServicesToSetup.Add(CustomMessageServiceSetupSignal);
                // Listeners are added before any setup is dispatched, so a service that connects
                // during its own Dispatch still advances the queue.
                MessagingServiceConnectedSignal.AddOnce(SetupNextService);
            }
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnablePresenceService))
            {
                ServicesToSetup.Add(PresenceServiceSetupSignal);
                PresenceServiceConnectedSignal.AddOnce(SetupNextService);
            }
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnableFriendsService))
            {
                ServicesToSetup.Add(FriendNotificationsServiceSetupSignal);
                FriendNotificationsConnectedSignal.AddOnce(SetupNextService);
            }
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnableInboxService))
            {
                ServicesToSetup.Add(InboxNotificationServiceConnectSignal);
                InboxNotificationsConnectedSignal.AddOnce(SetupNextService);
            }
            // With no service enabled the queue is empty, and this call finishes at once with
            // BootstrapDoneSignal. With messaging and inbox enabled, it starts messaging;
            // messaging's connected signal starts inbox; inbox's connected signal then finds the
            // queue empty and finishes.
            SetupNextService();
        }

        private void SetupNextService()
        {
            if (ServicesToSetup.Count == 0)
            {
                IxlaRiaLog.Log("Initialization: social services connected, BootstrapDone");
                BootstrapDoneSignal.Dispatch();
                Release();
                return;
            }
            // Any connected signal advances the queue; which service actually connected is not
            // checked.
            Signal next = ServicesToSetup[0];
            ServicesToSetup.RemoveAt(0);
            next.Dispatch();
        }
    }
}
