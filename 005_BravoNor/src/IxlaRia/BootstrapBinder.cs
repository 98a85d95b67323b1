/*
 * Registers the bootstrap types with StrangeIoC's binders. BindInjections makes the controller and
 * several status signals singletons. BindCommands maps each signal to the command or command chain
 * it triggers. Two flows run their commands in order: StartIdentityFlowSignal marks the controller
 * as connecting and then initializes identity, and AgeGateSelectionCompleteSignal refreshes COPPA
 * info before broadcasting presence. The messaging, presence and friend-notification services each
 * get a setup, failed and retry binding. Inbox notifications only get a retry binding that reruns
 * its connect command.
 */
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class BootstrapBinder : BinderHelper
    {
        public BootstrapBinder() : base()
        {
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // Bootstrap Controller
            injectionBinder.Bind<BootstrapController>().ToSingleton();

            // Signals
            injectionBinder.Bind<OnNimbleInitializeInvokedSignal>().ToSingleton();
            // Like the line above, these are singletons, so a listener added through one injected
            // instance hears dispatches from any other holder.
            injectionBinder.Bind<OnNimbleInitializeFailedWithoutIdentitySignal>().ToSingleton();
            injectionBinder.Bind<NimbleNexusReadySignal>().ToSingleton();
            injectionBinder.Bind<MessagingServiceConnectedSignal>().ToSingleton();
            injectionBinder.Bind<PresenceServiceConnectedSignal>().ToSingleton();
            injectionBinder.Bind<FriendNotificationsConnectedSignal>().ToSingleton();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            SetupBootflowBindings(commandBinder);

            // Abort if CustomMessagingService fails to connect
            commandBinder.Bind<CustomMessageServiceSetupSignal>().To<CustomMessageServiceSetupCommand>();
            commandBinder.Bind<SetupMessagingServiceFailedSignal>().To<CustomMessageServiceSetupFailedCommand>();
            // BootstrapController.RetrySetupMessagingService dispatches this retry signal once its
            // backoff delay has passed.
            commandBinder.Bind<RetrySetupMessagingServiceSignal>().To<CustomMessageServiceSetupRetryCommand>();

            // Abort if PresenceService fails to connect
            commandBinder.Bind<PresenceServiceSetupSignal>().To<PresenceServiceSetupCommand>();
            commandBinder.Bind<SetupPresenceServiceFailedSignal>().To<PresenceServiceSetupFailedCommand>();
            // Dispatched with a delay by BootstrapController.RetrySetupPresenceService.
            commandBinder.Bind<RetrySetupPresenceServiceSignal>().To<PresenceServiceSetupRetryCommand>();

            // Abort if FriendNotificationsService fails to conect
            commandBinder.Bind<FriendNotificationsServiceSetupSignal>().To<FriendNotificationsServiceSetupCommand>();
            commandBinder.Bind<SetupFriendNotificationsServiceFailedSignal>().To<FriendNotificationsServiceSetupFailedCommand>();
            // Dispatched with a delay by BootstrapController.RetrySetupFriendsNotificationService.
            commandBinder.Bind<RetrySetupFriendNotificationsSignal>().To<FriendNotificationsServiceSetupRetryCommand>();

            // Abort if InboxNotificationsService fails to connect
            commandBinder.Bind<RetrySetupInboxNotificationsSignal>().To<InboxNotificationServiceConnectCommand>();

            // Bootstrap commands
            commandBinder.Bind<OnNimbleInitializeInvokedSignal>().To<FetchCoppaInfoCommand>();
            commandBinder.Bind<StartSocialFlowSignal>().To<StartSocialFlowCommand>();
            // The disabled-social path skips every service setup and goes straight to a command
            // that clears the connecting flag and caches the player identity.
            commandBinder.Bind<StartDisabledSocialFlowSignal>().To<BootstrapSocialDisabledDoneCommand>();
            // Clears the connecting flag, then dispatches the friends, presence and
            // identity-caching signals.
            commandBinder.Bind<BootstrapDoneSignal>().To<BootstrapDoneCommand>();
        }

        /// <summary>
        /// InSequence runs each command only after the one before it finishes, so the order of the
        /// To calls is the order of execution.
        /// </summary>
        private void SetupBootflowBindings(ICommandBinder commandBinder)
        {
            // The InSequence flows all dispatch BootstrapDoneSignal. If a flow failed to complete successfully, the flow is responsible to call BootstrapController.OnBootstrapFlowComplete()
            commandBinder.Bind<StartIdentityFlowSignal>().InSequence()
                .To<BootstrapInitiateCommand>()
                .To<InitializeNimbleIdentityCommand>();

            // OnNimbleInitializeInvokedSignal runs FetchCoppaInfoCommand alone. Here the command
            // is followed by the presence broadcast, so presence goes out after the COPPA flag is
            // updated.
            commandBinder.Bind<AgeGateSelectionCompleteSignal>().InSequence()
                .To<FetchCoppaInfoCommand>()
                .To<PresenceBroadcastAfterCoppaCommand>();
        }
    }
}
