/*
 * Fills one context with two groups of bindings: those that the helpers in Binders contribute and
 * those written here, each grouped as injections, mediators and commands. All the helper phases
 * finish before the local ones begin, so every local binding is made after every helper binding.
 * Because of the start sequence's platform step, Android and iOS each run one extra setup command,
 * and every other platform runs neither.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace IxlaRia
{
    /// <summary>
    /// The framework's bindings: every binder's injections, then every binder's mediators, then
    /// every binder's commands; then what no binder binds, and the setup sequence Launch starts.
    /// </summary>
    public class IxlaRiaDefaultContext : IxlaRiaContext
    {
        /// <summary>
        /// The list's order is the order in which each phase calls the helpers, and every phase
        /// walks the whole list.
        /// </summary>
        private readonly List<BinderHelper> Binders = new List<BinderHelper>
        {
            new SocialInterfaceBinders(),
            new GameCenterBinder(),
            new BootstrapBinder(),
            new MessagingServiceBinder(),
            new PresenceBinder(),
            new GoogleBinder(),
            new InvalidatePlayerDataBinders(),
            new SecondaryAuthenticatorBinder(),
            new DrateDorBinder(),
            new DrateDorViewBinder(),
            new ReconnectBinder(),
            new ToasterBinder(),
            new SocialButtonBinder(),
            new NameEntryBinder(),
            new InboxViewBinder(),
            new NotConnectedViewBinder(),
            new IdentityReconciliationViewBinder(),
            new IdentitySettingsViewBinder()
        };

        public IxlaRiaDefaultContext(MonoBehaviour view)
            : base(view)
        {
        }

        /// <summary>
        /// The reconciliation controller is made first: it hears from the start the history of
        /// picks the game hands over.
        /// </summary>
        public override void Launch()
        {
            // The returned instance is dropped. The call only forces the singleton bound to
            // GameIdentityReconciliationController to be created and injected before base.Launch
            // runs.
            injectionBinder.GetInstance<IdentityReconciliationController>();
            base.Launch();
        }

        protected override void mapBindings()
        {
            // The base context's bindings are made before any of this context's own.
            base.mapBindings();

            // Three passes are used rather than one, so every helper's injections exist before any
            // helper binds mediators or commands. A command binding therefore finds a signal's
            // singleton binding already made, even when a different helper made it.
            foreach (BinderHelper binder in Binders)
            {
                binder.BindInjections(injectionBinder);
            }
            foreach (BinderHelper binder in Binders)
            {
                binder.BindMediators(mediationBinder);
            }
            foreach (BinderHelper binder in Binders)
            {
                binder.BindCommands(commandBinder);
            }

            // The local bindings run last, in the same order of injections, mediators and
            // commands. Several signals bound for injection in BindInjections are mapped to
            // commands in BindCommands, and this order makes their singleton exist first.
            BindInjections();
            BindMediators();
            BindCommands();
        }

        /// <summary>
        /// The framework's own parts that no binder binds.
        /// </summary>
        private void BindInjections()
        {
            // ToValue binds this one instance, created while the bindings are mapped, so every
            // injection gets the same wrapper.
            injectionBinder.Bind<IxlaRiaWrapper>().ToValue(new IxlaRiaWrapper());
            injectionBinder.Bind<IxlaRiaUser>().ToSingleton();
            // Binds the static instance, so values written anywhere through IxlaRiaConfig.Instance
            // are the ones injected here.
            injectionBinder.Bind<IIxlaRiaConfig>().ToValue(IxlaRiaConfig.Instance);
            injectionBinder.Bind<AntConfig>().ToSingleton();
            // IRoutineRunner resolves to one CoroutineRunner shared by every injectee in this
            // context.
            injectionBinder.Bind<IRoutineRunner>().To<CoroutineRunner>().ToSingleton();
            injectionBinder.Bind<IScreenLoader>().To<ScreenLoader>().ToSingleton();
            injectionBinder.Bind<ILocalizer>().To<Localizer>().ToSingleton();
            injectionBinder.Bind<IResourceLoader>().To<ResourceLoader>().ToSingleton();
            injectionBinder.Bind<CheatManager>().ToSingleton();
            injectionBinder.Bind<ChallengeManager>().ToSingleton();
            injectionBinder.Bind<NimbleTracking>().To<NimbleTrackingWrapper>().ToSingleton();
            injectionBinder.Bind<IxlaRiaLifecycleEventHandler>().ToSingleton();
            injectionBinder.Bind<IxlaRiaTelemetryModel>().ToSingleton();
            injectionBinder.Bind<PlayerChatController>().ToSingleton();
            injectionBinder.Bind<PlayerNameValidatorService>().ToSingleton();
            injectionBinder.Bind<FacebookNameValidatorService>().ToSingleton();
            injectionBinder.Bind<PlayerChatValidatorService>().ToSingleton();
            // Controllers bound as singletons keep one state for every mediator and command that
            // injects them.
            injectionBinder.Bind<FriendsMenuController>().ToSingleton();
            // The concrete controller behind the interface. Launch creates it early, and the
            // confirmation menu mediator gets this same instance.
            injectionBinder.Bind<IdentityReconciliationController>().To<GameIdentityReconciliationController>().ToSingleton();
            injectionBinder.Bind<IdentitySettingsController>().ToSingleton();

            // Signals are bound as singletons so that senders and listeners share one instance.
            // Some of them, such as FriendPresenceUpdatedSignal and ChatShowViewSignal, also run
            // commands bound in BindCommands.
            injectionBinder.Bind<OnChatMessageReceivedSignal>().ToSingleton();
            injectionBinder.Bind<OnSentDirectChatMessageSignal>().ToSingleton();
            // IdentityPersonaReportConflictSignal and IdentityFakeConflictSignal are also mapped
            // to commands in BindCommands, so a dispatch runs the command as well as any listener.
            injectionBinder.Bind<IdentityPersonaReportConflictSignal>().ToSingleton();
            injectionBinder.Bind<FriendPresenceUpdatedSignal>().ToSingleton();
            injectionBinder.Bind<FriendRemoveSignal>().ToSingleton();
            injectionBinder.Bind<SocialStartIdentityFlowOfflineSignal>().ToSingleton();
            injectionBinder.Bind<SocialViewStatusEventSignal>().ToSingleton();
            injectionBinder.Bind<SocialSecondaryAuthenticatorStatusEventSignal>().ToSingleton();
            injectionBinder.Bind<SendIxlaRiaTelemetrySignal>().ToSingleton();
            injectionBinder.Bind<OnNumberOfInvitesChangedSignal>().ToSingleton();
            injectionBinder.Bind<IdentityConflictScreenBlockingDialogDismissedSignal>().ToSingleton();
            injectionBinder.Bind<OnInvitesFetchedSignal>().ToSingleton();
            injectionBinder.Bind<OnAnonymousFriendsFetchedSignal>().ToSingleton();
            injectionBinder.Bind<OnFacebookFriendsFetchedSignal>().ToSingleton();
            injectionBinder.Bind<OnSuccessfullyAddedFriendsAndInvitesToDatabaseSignal>().ToSingleton();
            injectionBinder.Bind<FriendInviteReceivedSignal>().ToSingleton();
            injectionBinder.Bind<FriendScreenSetVisibilitySignal>().ToSingleton();
            injectionBinder.Bind<OnChatUnreadMessageCountChangedSignal>().ToSingleton();
            injectionBinder.Bind<StartFetchDataForIdentityReconciliationSignal>().ToSingleton();
            injectionBinder.Bind<SocialSoftRestartStartedSignal>().ToSingleton();
            injectionBinder.Bind<SocialGamePlayerAgeChangedSignal>().ToSingleton();
            injectionBinder.Bind<IdentitySetReconciliationScreenAllowedSignal>().ToSingleton();
            injectionBinder.Bind<OnCompleteFetchDataForIdentityReconciliationSignal>().ToSingleton();
            injectionBinder.Bind<FetchSocialDataSignal>().ToSingleton();
            injectionBinder.Bind<IdentityPersonaReconcileConflictDueToGameCenterSignal>().ToSingleton();
            injectionBinder.Bind<ChallengeShowScreenSignal>().ToSingleton();
            injectionBinder.Bind<LogoutFromFacebookSignalSuccessful>().ToSingleton();
            injectionBinder.Bind<IdentityFakeConflictSignal>().ToSingleton();
            injectionBinder.Bind<FriendScreenCheatAddEntrySignal>().ToSingleton();
            injectionBinder.Bind<ChatShowViewSignal>().ToSingleton();
            injectionBinder.Bind<SocialIdentityConflictStatusChangedSignal>().ToSingleton();
            injectionBinder.Bind<AuthenticatorLoggedOutWhenResolvingConflictSignal>().ToSingleton();
            injectionBinder.Bind<SocialFriendInfoCacheChangedSignal>().ToSingleton();
            injectionBinder.Bind<FriendInviteAcceptedSignal>().ToSingleton();
            injectionBinder.Bind<FriendCameOnlineSignal>().ToSingleton();
            injectionBinder.Bind<FriendWentOfflineSignal>().ToSingleton();
            injectionBinder.Bind<FriendAddInvitationSignal>().ToSingleton();
            injectionBinder.Bind<FriendInviteAcceptedNotificationSignal>().ToSingleton();
            injectionBinder.Bind<FriendInviteDeclinedNotificationSignal>().ToSingleton();
            injectionBinder.Bind<ForceUpdateFriendsAndInvitations>().ToSingleton();
            injectionBinder.Bind<OnUnreadMessageCountChangedNotificationSignal>().ToSingleton();
        }

        /// <summary>
        /// The friends menu and its screens, the chat and the challenge menu, that no binder binds.
        /// </summary>
        private void BindMediators()
        {
            // Each view type listed here gets a new mediator of the paired type when the view
            // registers with this context.
            mediationBinder.Bind<FriendsMenuView>().To<FriendsMenuMediator>();
            mediationBinder.Bind<FriendEntryView>().To<FriendEntryMediator>();
            mediationBinder.Bind<FriendInvitationEntryView>().To<FriendInvitationEntryMediator>();
            mediationBinder.Bind<AddFriendView>().To<AddFriendMediator>();
            mediationBinder.Bind<RemoveFriendView>().To<RemoveFriendMediator>();
            mediationBinder.Bind<PlayerChatView>().To<PlayerChatMediator>();
            mediationBinder.Bind<PlayerProfileView>().To<PlayerProfileMediator>();
            // The challenge menu's mediator is bound here, while its screen signal,
            // ChallengeShowScreenSignal, is both injected and mapped to
            // ChallengeShowScreenCommand.
            mediationBinder.Bind<ChallengeMenuView>().To<ChallengeMenuMediator>();
        }

        /// <summary>
        /// The boot flow's commands that no binder binds, and the setup sequence of Launch.
        /// </summary>
        private void BindCommands()
        {
            // Each dispatch of a signal bound here runs its command, and the signal's arguments
            // can be injected into that command.
            commandBinder.Bind<SocialStartSignal>().To<SocialStartCommand>();
            commandBinder.Bind<SocialViewsSetVisibilitySignal>().To<SocialViewsSetVisibilityCommand>();
            commandBinder.Bind<InboxFetchMessagesSignal>().To<InboxFetchMessagesCommand>();
            commandBinder.Bind<InboxClearInboxMessagesSignal>().To<InboxClearInboxMessagesCommand>();
            commandBinder.Bind<InboxDeleteMessageSignal>().To<InboxDeleteMessageCommand>();
            commandBinder.Bind<FriendAddScreenShowSignal>().To<FriendAddScreenShowCommand>();
            commandBinder.Bind<FriendRemoveScreenShowSignal>().To<FriendRemoveScreenShowCommand>();
            commandBinder.Bind<CachePlayerIdentitySignal>().To<CachePlayerIdentityCommand>();
            // This inbox connect command is the one whose failure hands over to
            // BootstrapController.RetrySetupInboxNotificationService.
            commandBinder.Bind<InboxNotificationServiceConnectSignal>().To<InboxNotificationServiceConnectCommand>();
            commandBinder.Bind<FriendsFetchInvitesSignal>().To<FriendsFetchInvitesCommand>();
            commandBinder.Bind<FriendsFetchWithPresenceSubscribeSignal>().To<FriendsFetchWithPresenceSubscribeCommand>();
            // Four connection signals share one command, so it runs once for each component that
            // reports itself connected. The friend notification setup and retry commands and the
            // inbox connect command dispatch two of these signals.
            commandBinder.Bind<MessagingServiceConnectedSignal>().To<BootstrapComponentConnectedCommand>();
            commandBinder.Bind<PresenceServiceConnectedSignal>().To<BootstrapComponentConnectedCommand>();
            commandBinder.Bind<FriendNotificationsConnectedSignal>().To<BootstrapComponentConnectedCommand>();
            commandBinder.Bind<InboxNotificationsConnectedSignal>().To<BootstrapComponentConnectedCommand>();
            commandBinder.Bind<SetupLocalizerSignal>().To<SetupLocalizerCommand>();
            commandBinder.Bind<SetupResourceLoaderSignal>().To<SetupResourceLoaderCommand>();
            commandBinder.Bind<OnApplicationPausedSignal>().To<OnApplicationPausedCommand>();
            commandBinder.Bind<OnApplicationResumedSignal>().To<OnApplicationResumedCommand>();
            commandBinder.Bind<OnApplicationQuitSignal>().To<OnApplicationQuitCommand>();
            commandBinder.Bind<OnFriendsCachedInformationFetchedSignal>().To<OnFriendsCachedInformationFetchedCommand>();
            commandBinder.Bind<OnChallengeMessageRecievedSignal>().To<ChallengeEventRecordRecievedCommand>();
            commandBinder.Bind<ChallengeAcceptSignal>().To<ChallengeAcceptCommand>();
            commandBinder.Bind<ChallengeDeclineSignal>().To<ChallengeDeclineCommand>();
            commandBinder.Bind<ChallengeInviteSignal>().To<ChallengeInviteCommand>();
            commandBinder.Bind<ChallengeAutoDeclineSignal>().To<ChallengeAutoDeclineCommand>();
            commandBinder.Bind<ChallengeClearSignal>().To<ChallengeClearCommand>();
            commandBinder.Bind<ChallengeOnInviteReceivedSignal>().To<ChallengeOnInviteReceivedCommand>();
            commandBinder.Bind<ChallengeOpponentCompatibilityTestSignal>().To<ChallengeOpponentCompatibilityTestCommand>();
            commandBinder.Bind<ChallengeSetLocalMetadataSignal>().To<ChallengeSetLocalMetadataCommand>();
            commandBinder.Bind<ChallengeShowOpponentIncompatibleToastSignal>().To<ChallengeShowOpponentIncompatibleToastCommand>();
            commandBinder.Bind<ChallengeShowToastSignal>().To<ChallengeShowToastCommand>();
            commandBinder.Bind<ChallengeShowScreenSignal>().To<ChallengeShowScreenCommand>();
            commandBinder.Bind<OnChallengeStatusChangedSignal>().To<ChallengeSendNimbleTelemetryCommand>();
            // The friend screen and chat signals on these lines were bound as singletons in
            // BindInjections before being mapped here.
            commandBinder.Bind<FriendScreenSetVisibilitySignal>().To<FriendScreenSetVisibilityCommand>();
            commandBinder.Bind<FriendScreenCheatAddEntrySignal>().To<FriendScreenAddCheatEntriesCommand>();
            commandBinder.Bind<ChatShowViewSignal>().To<ChatShowViewCommand>();
            commandBinder.Bind<InitiateDrateDorLoginFlowSignal>().To<InitiateDrateDorLoginFlowCommand>();
            commandBinder.Bind<LogoutOfDrateDorSignal>().To<LogoutOfDrateDorCommand>();
            commandBinder.Bind<ChatSendPendingMessagesSignal>().To<ChatSendPendingMessagesCommand>();
            // FriendPresenceUpdatedSignal, like FriendCameOnlineSignal below, is both injected as
            // a singleton and mapped to a command, so a dispatch reaches listeners and the command
            // alike.
            commandBinder.Bind<FriendPresenceUpdatedSignal>().To<FriendPresenceUpdatedCommand>();
            commandBinder.Bind<FriendCameOnlineSignal>().To<SubscribeToChannelOnFriendOnlineCommand>();
            commandBinder.Bind<IdentityPersonaReportConflictSignal>().To<IdentityPersonaReportConflictCommand>();
            commandBinder.Bind<IdentityFakeConflictSignal>().To<IdentityFakeConflictCommand>();
            commandBinder.Bind<IdentityResolveConflictSignal>().To<IdentityResolveConflictCommand>();
            commandBinder.Bind<StartedLoginToSecondaryAuthenticatorSignal>().To<StartedLoginToSecondaryAuthenticatorCommand>();
            commandBinder.Bind<LoginToSecondaryAuthenticatorSuccessfulSignal>().To<LoginToSecondaryAuthenticatorSuccessfulCommand>();
            commandBinder.Bind<LoginToSecondaryAuthenticatorFailedSignal>().To<LoginToSecondaryAuthenticatorFailedCommand>();
            commandBinder.Bind<LogoutFomSecondaryAuthenticatorSuccessfulSignal>().To<LogoutFomSecondaryAuthenticatorSuccessfulCommand>();
            // Three signals bound for injection only, placed among the command bindings; no
            // command mapping for them appears in this context's own lists.
            injectionBinder.Bind<ChallengeGetReadyForPlaySignal>().ToSingleton();
            injectionBinder.Bind<ChallengeReadyForPlaySignal>().ToSingleton();
            injectionBinder.Bind<ChallengeScreenVisibleSignal>().ToSingleton();

            // InSequence runs these commands one after another, each starting when the previous
            // one finishes, and a retained command holds the sequence until it releases. The
            // binding is kept in setup so that the platform step and the last step can be
            // appended.
            var setup = commandBinder.Bind<IxlaRiaStartSignal>().InSequence()
                .To<SetupAntViewRootCommand>()
                .To<SetupIxlaRiaIdentityComponentCommand>()
                .To<SetupIxlaRiaAppEventHandlerCommand>();
            // Application.platform reports the editor on desktop rather than a device, so an
            // editor run takes neither branch.
            if (Application.platform == RuntimePlatform.Android)
            {
                // On Android, the Google social platform is activated as the fourth step.
                setup.To<ActivateGoogleSocialPlatformCommand>();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // On iOS, the Game Center authentication handler object is created as the fourth
                // step instead.
                setup.To<CreateGameCenterAuthenticationHandlerObjectCommand>();
            }
            // Appended last, so on every platform the cheat manager is set up after any platform
            // step.
            setup.To<SetupCheatManagerCommand>();
        }
    }
}
