/*
 * Sets up and runs the game's side of the IxlaRia social layer. Start loads the IxlaRiaInterface
 * and AntView prefabs under ApplicationRoot, then, if the interface component was found, connects
 * its signals to the game's injected signals. A few links run the other way, from game signals
 * back into the interface, and Start also registers a presence and hands over a resource loader
 * and a localizer. Identity reconciliation runs as a loop: the interface sends the conflicted
 * persona IDs, the game looks up their data, and the results go back to the interface. Each
 * reconciliation pick and each friend's COPPA flag is persisted in LocalData, and the Notify
 * methods later replay them into the interface. A GATS property acts as a kill switch that several
 * public calls check first.
 */
using System;
using System.Collections.Generic;
using IxlaRia;
using BravoNor.Audio;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.PVP;
using BravoNor.UI;
using BravoNor.Common;
using BravoNor.Cheats;
using BravoNor.Progression;
using BravoNor.Quests;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Social
{
    /// <summary>
    /// Game-side bridge to the IxlaRia social layer: loads its prefabs, relays its signals to game
    /// signals and back, and stores reconciliation picks and friend data in LocalData.
    /// </summary>
    public class HeroesSocialService : SocialService
    {
        /// <summary>
        /// Every dependency below is set through a property marked [Inject], so its setter is
        /// public for the injector while most getters stay private. None of them is checked for
        /// null before use.
        /// </summary>
        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }
        
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }
        
        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        [Inject]
        public HeroesSocialLocalizer HeroesSocialLocalizer { private get; set; }

        [Inject]
        public HeroesSocialResourceLoader HeroesSocialResourceLoader { private get; set; }
        
        /// <summary>
        /// This is bound under the ThrottleCheats.Social name, so the injector supplies that
        /// specific provider. Unlike the other dependencies, its getter is public.
        /// </summary>
        [Inject(ThrottleCheats.Social)]
        public ThrottleCheatEnabledProvider SocialServiceEnabledProvider
        {
            get;
            set;
        }
        
        [Inject]
        public StartChallengeGameSignal StartChallengeGameSignal { private get; set; }

        [Inject]
        public RefreshAvailableQuestsSignal RefreshAvailableQuestsSignal { private get; set; }

        [Inject]
        public ShowQuestPopupsSignal ShowQuestPopupsSignal { private get; set; }
        
        /// <summary>
        /// IsKillSwitched reads the social on/off flag through this interface, and does so on every
        /// call.
        /// </summary>
        [Inject]
        public GatsClientInterface GatsClientInterface { get; set; }
        
        /// <summary>
        /// This game-side signal brings back the IdentityDataSet requested through
        /// LookUpDataForIdentityReconciliationSignal. OnFetchDataForIdentityReconciliationCompleted
        /// handles it.
        /// </summary>
        [Inject]
        public OnLookUpDataForIdentityReconciliationCompletedSignal OnLookUpDataForIdentityReconciliationCompletedSignal { private get; set; }
        
        [Inject]
        public IdentityChangedSignal IdentityChangedSignal { private get; set; }
        
        /// <summary>
        /// This signal is dispatched with no arguments, so whatever handles it must read the
        /// persona IDs through GetConflictedPersonaIDs.
        /// </summary>
        [Inject]
        public LookUpDataForIdentityReconciliationSignal LookUpDataForIdentityReconciliationSignal { private get; set; }
        
        /// <summary>
        /// OnPlayerChoseIdentity dispatches this instead of IdentityChangedSignal when the network
        /// status is not OK.
        /// </summary>
        [Inject]
        public OnlineRequiredForIdentityReconciliationSignal OnlineRequiredForIdentityReconciliationSignal
        {
            private get;
            set;
        }
        
        /// <summary>
        /// This signal carries the screen-loaded sound events that PlayScreenViewLoadedSound
        /// builds.
        /// </summary>
        [Inject]
        public GenericSoundSignal SoundSignal { private get; set; }

        [Inject]
        public OnChatMessageSignal OnChatMessageSignal { private get; set; }

        [Inject]
        public OnPendingInviteSignal OnPendingInviteSignal { private get; set; }

        [Inject]
        public TryDisplayFriendsScreenSignal TryDisplayFriendsScreenSignal { private get; set; }

        [Inject]
        public SocialTelemetryService SocialTelemetryUtilities { private get; set; }
        
        /// <summary>
        /// IsOffline reads the network status from this wrapper.
        /// </summary>
        [Inject]
        public NimbleNetwork NimbleNetworkWrapper { private get; set; }
        
        [Inject]
        public SocialLoginStatusChangedSignal SocialLoginStatusChangedSignal { private get; set; }
        
        [Inject]
        public SocialIdentityReconciliationSignal SocialIdentityReconciliationSignal { private get; set; }
        
        [Inject]
        public SocialAccountSelectionSignal SocialAccountSelectionSignal { private get; set; }
        
        /// <summary>
        /// Start starts this monitor as its last step, whether or not the interface was created.
        /// </summary>
        [Inject]
        public INetworkMonitorService NetworkMonitorService { private get; set; }

        /// <summary>
        /// Pressing Yes on the confirm-minimize popup dispatches this signal.
        /// </summary>
        [Inject]
        public MinimizeAndroidAppSignal MinimizeAndroidAppSignal { private get; set; }

        /// <summary>
        /// This provider holds the reconciliation pick history and the friend information cache.
        /// Every write to either one is persisted straight away.
        /// </summary>
        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        /// <summary>
        /// The Action that IxlaRia passes with its override request is handed unchanged to this
        /// game signal, so the game decides whether and when to call it.
        /// </summary>
        [Inject]
        public HandleClientChallengeOverrideRequestSignal HandleClientChallengeOverrideRequestSignal { private get; set; }
        
        /// <summary>
        /// This game signal runs in the opposite direction to most relays here: its string is
        /// forwarded into the IxlaRia signal of the same name.
        /// </summary>
        [Inject]
        public SocialPresenceSetCustomMetadataSignal SocialPresenceSetCustomMetadataSignal { private get; set; }
        
        [Inject]
        public SocialChallengeAllowClientOpponentDenialSignal SocialChallengeAllowClientOpponentDenialSignal { private get; set; }
        
        [Inject]
        public SocialChallengeGetClientOpponentDenialReasonSignal SocialChallengeGetClientOpponentDenialReasonSignal { private get; set; }

        /// <summary>
        /// This prefix is joined to each relative prefab path below. For example, "Social/" +
        /// "Prefabs/IxlaRiaInterface" gives "Social/Prefabs/IxlaRiaInterface".
        /// </summary>
        public readonly string SocialBundlePath = "Social/";
        public readonly string AntViewPrefabPath = "Prefabs/AntViewHeroes";
        public readonly string IxlaRiaInterfacePath = "Prefabs/IxlaRiaInterface";
        
        /// <summary>
        /// This stays null when the prefab fails to load or has no IxlaRiaInterface component. In
        /// that case Start skips all listener wiring, and only some public methods guard against
        /// it.
        /// </summary>
        private IxlaRiaInterface IxlaRiaInterface;
        /// <summary>
        /// Each fetch request replaces this list with a fresh copy of the requested IDs. It starts
        /// empty.
        /// </summary>
        private List<string> ConflictedIDs = new List<string>();
        /// <summary>
        /// This holds the instance from the latest successful InstantiateSocialPrefab call. A
        /// failed load returns before assigning it, so if the AntView prefab is missing it keeps
        /// the IxlaRiaInterface instance.
        /// </summary>
        private GameObject AntViewGameObject;
        /// <summary>
        /// This is looked up by name the first time and then reused. The lookup is retried on each
        /// call while it is still null.
        /// </summary>
        private GameObject ApplicationRootGameObject;      
       
        /// <summary>
        /// ShowPersonaNameSelector sets this callback and a Completed name-entry event runs it. It
        /// is not cleared after it runs, so each later Completed event calls it again until a new
        /// selector call replaces it.
        /// </summary>
        private Action PersonaNameSetSuccessAction;
        /// <summary>
        /// This counts failed name submissions and is reported with the UsernameInput funnel event.
        /// Nothing resets it, so the count keeps adding up across name selectors in one session.
        /// </summary>
        private int PersonaNameSelectorAttemptsForSuccess;

        /// <summary>
        /// OnFetchDataForIdentityReconciliationCompleted sets this and
        /// HasConflictedPersonaUserDataFromGameServer exposes it.
        /// </summary>
        private bool HasUserDataForConflictedPersonasLoaded;
        /// <summary>
        /// SetSocialNetworkBlockingPopup stores this popup. HandleAndroidBackButton passes back
        /// presses to it before looking at the social views.
        /// </summary>
        private ISocialNetworkBlockingPopup SocialNetworkBlockingPopup;
        /// <summary>
        /// This holds the last count from OnNumberOfInvitesChanged and is 0 until the first event
        /// arrives.
        /// </summary>
        private int NumberOfPendingInvites;

        /// <summary>
        /// Reads the GATS boolean "AntelopeSocialActive", with a default of true, and returns its
        /// inverse. A missing property therefore means social is active, and the method returns
        /// false.
        /// </summary>
        public bool IsKillSwitched()
        {
            bool isKillSwitchedOff = GatsClientInterface.GetBooleanProperty("AntelopeSocialActive", true);
            
            ChannelLogger.LogDebug("SOCIAL", "Social Active via GATS : " + isKillSwitchedOff);

            return !isKillSwitchedOff;
        }

        /// <summary>
        /// Any network status other than STATUS_OK counts as offline, including states that are not
        /// outright failures.
        /// </summary>
        public bool IsOffline()
        {
            return NimbleNetworkWrapper.GetNetworkStatus() !=
                   NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK;
        }

        /// <summary>
        /// Returns the stored list instance itself, not a copy.
        /// </summary>
        public List<string> GetConflictedPersonaIDs()
        {
            return ConflictedIDs;
        }
        
        public bool HasConflictedPersonaUserDataFromGameServer
        {
            get
            {
                return HasUserDataForConflictedPersonasLoaded;
            }
        }
      
        /// <summary>
        /// The steps must run in this order: the interface prefab is created first, because every
        /// listener is fetched from it. When creation fails, the listener block is skipped, but the
        /// AntView prefab is still created, the null-guarded loader and localizer setup runs, and
        /// the network monitor starts.
        /// </summary>
        public virtual void Start(Action onNimbleInitializeInvoked, Action onNimbleInitializeFailedWithoutIdentity)
        {
            ChannelLogger.LogVerbose("SOCIAL", "Starting up Social Service");
            
            CreateIxlaRiaInterface();

            if (IxlaRiaInterface != null) 
            {
                // The reconciliation screen is disallowed during startup. Other code can allow it
                // again later through SetAllowIdentityReconciliationScreen.
                SetAllowIdentityReconciliationScreen(false);

                AddListenersForSocialViews();
                AddListenersForIdentityReconciliation();
                AddListenersForSecondaryAuthenticators();
                AddListenersForIxlaRiaTelemetry();
                AddListenersForChat();
                AddLoginStatusIdentityConflictListener();
                AddListenersForFriendServices();
                AddListenersForChallengeOverride();
                AddListenersForChallengeDenialChecks();

                // The collection's presence (ScreenTransition sends it): online to friends.
                UserPresence collectionPresence = UserPresence.CreateDefault_Online();
                // ToUpperInvariant keeps the status ID's casing the same whatever the device's
                // culture.
                collectionPresence.StatusID = HeroesPresenceKey.Collection.ToString().ToUpperInvariant();
                PresenceAddCustomDefinition(collectionPresence);
        		
                IxlaRiaServiceStatus status = IxlaRiaInterface.GetServiceStatus();
			
                // It's possible that ixlaria continues the startup process between
                // the calls to GetServiceStatus, which could cause us to miss
                // the signal for nimble being initialized.
                // So we early-out if the signal was already invoked.
                if (status.NimbleInitializeInvoked)
                {
                    onNimbleInitializeInvoked();
                }
                else if (status.NimbleInitializeFailedWithoutIdentityInvoked)
                {
                    onNimbleInitializeFailedWithoutIdentity();
                }

                // These listeners are added whatever the status, so a callback that already ran
                // above also stays subscribed to any later dispatch of its signal.
                AddListenersForNimbleInitialization(onNimbleInitializeInvoked, onNimbleInitializeFailedWithoutIdentity);
                // The player's quests are kept by persona: once Nimble has it, the quests on offer
                // are refreshed and a new one's popup plays.
                IxlaRiaInterface.GetSignal<NimbleNexusReadySignal>().AddListener(OnPersonaReady);
            
                // When IxlaRia reports a challenge ready for play, HandleChallengeReadyForPlay
                // takes it into the game.
                IxlaRiaInterface.GetChallengeReadyForPlaySignal().AddListener(HandleChallengeReadyForPlay);
            }
            
            // This second call overwrites AntViewGameObject, which InstantiateSocialPrefab also
            // set for the IxlaRiaInterface prefab, so it must stay after CreateIxlaRiaInterface
            // for CheatShowMenu to search the AntView prefab.
            InstantiateSocialPrefab(AntViewPrefabPath);
            // Both setup calls check for a null interface themselves, so they are safe to reach
            // even after the creation failure above.
            SetupResourceLoader();
            SetupLocalizer();
            NetworkMonitorService.StartMonitor();
        }

        private void AddListenersForNimbleInitialization(Action onNimbleInitializeInvoked, Action onNimbleInitializeFailedWithoutIdentity)
        {
            IxlaRiaInterface.GetSignal<OnNimbleInitializeInvokedSignal>().AddListener(onNimbleInitializeInvoked);
            IxlaRiaInterface.GetSignal<OnNimbleInitializeFailedWithoutIdentitySignal>().AddListener(onNimbleInitializeFailedWithoutIdentity);
        }

        private void OnPersonaReady()
        {
            RefreshAvailableQuestsSignal.Dispatch();
            ShowQuestPopupsSignal.Dispatch();
        }

        /// <summary>
        /// Starts the identity component in offline mode. There is no null check, so this needs an
        /// interface that Start has created.
        /// </summary>
        public void TriggerStandaloneInitiateIdentityComponent()
        {
            IxlaRiaInterface.IdentityStartOffline();
        }

        private void AddListenersForSocialViews()
        {
            IxlaRiaInterface.GetSignalWithParam<SocialViewStatusEventSignal, SocialViewStatusParams>().
                AddListener(OnSocialViewStatusEvent);
        }

        /// <summary>
        /// Null event data is logged and dropped. A Visible action plays the view's sound first,
        /// then the switch routes the event by layer. Layers other than NameEntry and
        /// IdentityConflictResolver only get that sound.
        /// </summary>
        private void OnSocialViewStatusEvent(SocialViewStatusParams data)
        {
            if (data == null)
            {
                IxlaRiaLog.LogError("SocialViewStatusEvent : data was null");
                return;
            }
            
            // A visible view plays its sound; every action then goes on to the view's handler.
            if (data.Action == SocialViewAction.Visible)
            {
                // A Visible event is expected to carry its view object, because the sound name is
                // built from that object's name.
                PlayScreenViewLoadedSound(data.ViewObject);
                IxlaRiaLog.Log("Play screen view sound for " + data.ViewObject.name);
            }
            
            switch (data.View)
            {
                case SocialViewLayer.NameEntry:
                    OnSocialViewStatusEventNameEntry(data);
                    break;
                case SocialViewLayer.IdentityConflictResolver:
                    OnSocialViewStatusEventIdentityConflictResolver(data);
                    break;
            }
        }

        private void PlayScreenViewLoadedSound(GameObject viewObject)
        {
            // Unity adds "(Clone)" to the name of an instantiated object, so it is removed here.
            // For example, a view named "FriendScreen(Clone)" becomes
            // "Play_ScreenLoaded_FriendScreen(Clone)", then "Play_ScreenLoaded_FriendScreen",
            // before the sanitizer runs.
            string eventName = string.Format("Play_ScreenLoaded_{0}", viewObject.name);
            eventName = eventName.Replace("(Clone)", string.Empty);
            eventName = AudioEventNameSanitizer.Sanitize(eventName);
            
            GenericSoundData genericSoundData = new GenericSoundData(eventName);
            SoundSignal.Dispatch(genericSoundData);
        }

        /// <summary>
        /// The blocking popup gets the back press first, but that alone never makes the method
        /// return true. The views are then searched from the end of the list backwards, and only
        /// the first one found with an AndroidBackButtonHandler handles the press; that one makes
        /// the result true.
        /// </summary>
        public bool HandleAndroidBackButton()
        {
            var networkBlockingPopup = GetSocialNetworkBlockingPopup();

            if (networkBlockingPopup != null)
            {
                networkBlockingPopup.OnBackPressed();
            }
            
            // Without an interface the method returns false, even if the popup above has already
            // handled the press.
            if (IxlaRiaInterface == null) return false;
            
            List<GameObject> viewGameObjects = IxlaRiaInterface.ViewGetAllGameObjects();
            
            for (int viewIndex = viewGameObjects.Count - 1; viewIndex >= 0; viewIndex--)
            {
                GameObject viewGameObject = viewGameObjects[viewIndex];
                AndroidBackButtonHandler backButtonHandler = viewGameObject.GetComponent<AndroidBackButtonHandler>();

                if (backButtonHandler == null)
                {
                    continue;
                }
                
                HandleAndroidButtonBehaviour(viewGameObject, backButtonHandler);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The handler's own event always fires first. Both GoToPreviousScreen and ClosePopUp close
        /// the screen, MinimizeApp asks for confirmation, and any other behaviour only gets the
        /// event.
        /// </summary>
        private void HandleAndroidButtonBehaviour(GameObject screen, AndroidBackButtonHandler buttonHandler)
        {
            buttonHandler.OnBackButtonPressed.Invoke();

            switch (buttonHandler.BackButtonBehaviour)
            {
                case BackButtonBehaviour.GoToPreviousScreen:
                case BackButtonBehaviour.ClosePopUp:
                    PopSocialScreen(screen);
                    break;
                case BackButtonBehaviour.MinimizeApp:
                    ShowConfirmMinimizeAppScreen();
                    break;
            }
        }
        
        /// <summary>
        /// The screen is closed through its close-button signal, so it follows the same path as a
        /// tap on that button. A view with no ScreenView is left alone.
        /// </summary>
        private void PopSocialScreen(GameObject go)
        {
            ScreenView screenView = go.GetComponent<ScreenView>();
            if (screenView == null) return;
            
            screenView.OnCloseButtonClickedSignal.Dispatch();
        }
        
        /// <summary>
        /// Each call loads a new popup from a full path that does not use SocialBundlePath. A Yes
        /// press on it dispatches the minimize signal.
        /// </summary>
        private void ShowConfirmMinimizeAppScreen()
        {
            IScreenLoader screenLoader = IxlaRiaInterface.GetInstance<IScreenLoader>();
            
            ConfirmMinimizeAppView confirmMinimizeView =
                screenLoader.LoadScreenView<ConfirmMinimizeAppView>("Social/Prefabs/ConfirmMinimizeAppPopup");

            confirmMinimizeView.OnYesPressedSignal.AddListener(MinimizeAndroidAppSignal.Dispatch);
        }

        /// <summary>
        /// Changes in IxlaRia's unread chat count are passed to the game as the whole ChatLog,
        /// through OnChatMessageSignal.
        /// </summary>
        private void AddListenersForChat()
        {
            OnChatUnreadMessageCountChangedSignal onChatUnreadMessagesCountChanged =
                IxlaRiaInterface.GetSignalWithParam<OnChatUnreadMessageCountChangedSignal, ChatLog>();
            
            onChatUnreadMessagesCountChanged.AddListener(OnChatUnreadMessageCountChanged);
        }
        
        private void OnChatUnreadMessageCountChanged(ChatLog log)
        { 
            OnChatMessageSignal.Dispatch(log);
        }

        /// <summary>
        /// Returns 0 when there is no interface, instead of asking IxlaRia.
        /// </summary>
        public int GetChatUnreadMessageCount()
        {
            return IxlaRiaInterface == null ? 0 : IxlaRiaInterface.ChatGetUnreadMessageCount();
        }

        public int GetPendingInvitesCount()
        {
            return NumberOfPendingInvites;
        }
        
        /// <summary>
        /// Reads the flag from a fresh service status snapshot, with no null check on the
        /// interface.
        /// </summary>
        public bool GetFriendsAndInvitesFetchedFlag()
        {
            return IxlaRiaInterface.GetServiceStatus().FriendsAndInvitesFetched;
        }

        private void AddListenersForChallengeOverride()
        {
            SocialChallengeAllowClientOverrideSignal signal =
                IxlaRiaInterface.GetSignalWithParam<SocialChallengeAllowClientOverrideSignal, Action>();
            
            signal.AddListener(HandleClientChallengeOverrideRequestSignal.Dispatch);
        }
        
        /// <summary>
        /// Sets up three relays. Presence metadata goes from the game into IxlaRia, while the
        /// opponent-denial check and the denial-reason request go from IxlaRia to the game. In both
        /// of those, the callbacks are passed through untouched, so the game answers by calling
        /// them.
        /// </summary>
        private void AddListenersForChallengeDenialChecks()
        {
            // This is the signal taken from the interface. It is a different object from the
            // injected property of the same name used on the next line.
            IxlaRia.SocialPresenceSetCustomMetadataSignal socialPresenceSetCustomMetadataSignal =
                IxlaRiaInterface.GetSignalWithParam<IxlaRia.SocialPresenceSetCustomMetadataSignal, string>();
            SocialPresenceSetCustomMetadataSignal.AddListener((string metadata) =>
            {
                socialPresenceSetCustomMetadataSignal.Dispatch(metadata);
            });

            IxlaRiaInterface.GetSignalWithParams<IxlaRia.SocialChallengeAllowClientOpponentDenialSignal, FriendRecord, Action>()
                .AddListener((FriendRecord friendRecord, Action denyCallback) =>
                {
                    SocialChallengeAllowClientOpponentDenialSignal.Dispatch(friendRecord, denyCallback);
                });

            IxlaRiaInterface.GetSignalWithParams<IxlaRia.SocialChallengeGetClientOpponentDenialReasonSignal, FriendRecord, Action<string>>()
                .AddListener((FriendRecord friendRecord, Action<string> denyReasonCallback) =>
                {
                    SocialChallengeGetClientOpponentDenialReasonSignal.Dispatch(friendRecord, denyReasonCallback);
                });
        }

        /// <summary>
        /// Social screens are closed before the game starts. The state is cloned before
        /// ChallengeClearState, so the game receives the four fields as they were when the
        /// challenge became ready, whatever clearing does to the original object.
        /// </summary>
        private void HandleChallengeReadyForPlay(ChallengeState challengeState)
        {
            CloseAllSocialScreenViews();

            ChallengeState challengeStateClone = CloneChallengeState(challengeState);
            
            IxlaRiaInterface.ChallengeClearState();
            
            StartChallengeGameSignal.Dispatch(challengeStateClone);
        }
        
        public void CloseAllSocialScreenViews()
        {
            IxlaRiaInterface.ViewCloseAllScreens();
        }

        public bool AreSocialScreenViewsOpen()
        {
            return IxlaRiaInterface.ViewHasAnyOpen();
        }

        public void SetSocialNetworkBlockingPopup(ISocialNetworkBlockingPopup screen)
        {
            SocialNetworkBlockingPopup = screen;
        }

        public ISocialNetworkBlockingPopup GetSocialNetworkBlockingPopup()
        {
            return SocialNetworkBlockingPopup;
        }

        /// <summary>
        /// Only these four members are copied into the new object. Any other member a challenge
        /// needs must be added here for it to reach the game.
        /// </summary>
        private ChallengeState CloneChallengeState(ChallengeState original)
        {
            ChallengeState challengeState = new ChallengeState()
            {
                GameMetadataOpponent = original.GameMetadataOpponent,
                GameMetadataPlayer = original.GameMetadataPlayer,
                PersonaID = original.PersonaID,
                Status = original.Status
            };

            return challengeState;
        }

        /// <summary>
        /// External authenticator status events are routed to the login-status handlers. The two
        /// conflict-resolved signals decide whether the game is told to restart.
        /// </summary>
        private void AddListenersForSecondaryAuthenticators()
        {
            SocialSecondaryAuthenticatorStatusEventSignal signal = IxlaRiaInterface.GetSignalWithParam
                <SocialSecondaryAuthenticatorStatusEventSignal, SocialSecondaryAuthenticatorStatusParams>();
            signal.AddListener(OnSocialSecondaryAuthenticatorStatusEvent);
            
            IxlaRiaInterface.GetSignal<ConflictResolveWithIdentityChangeSignal>().AddListener(OnConflictResolvedWithIdentityChange);
            IxlaRiaInterface.GetSignal<ConflictResolveWithoutIdentityChangeSignal>().AddListener(OnConflictResolvedWithoutIdentityChange);
        }

        /// <summary>
        /// There is no null check on the interface. Start only calls this inside its non-null
        /// branch.
        /// </summary>
        public void SetAllowIdentityReconciliationScreen(bool val)
        {
            IxlaRiaInterface.IdentityReconciliationScreenSetAllowed(val);
        }
        
        /// <summary>
        /// Adds four hooks: IxlaRia's request for conflicted-persona data, the soft restart after
        /// the player picks an identity, the game's lookup result, and saving each pick to history.
        /// </summary>
        private void AddListenersForIdentityReconciliation()
        {
            StartFetchDataForIdentityReconciliationSignal sigGetData =
                IxlaRiaInterface.GetSignalWithParam<StartFetchDataForIdentityReconciliationSignal, List<string>>();
            sigGetData.AddListener(OnStartFetchDataForIdentityReconciliationSignal);

            SocialTriggerSoftRestartSignal sigReconcilePlayerProfileAndRestart =
                IxlaRiaInterface.GetSignal<SocialTriggerSoftRestartSignal>();
            sigReconcilePlayerProfileAndRestart.AddListener(OnPlayerChoseIdentity);
            
            OnLookUpDataForIdentityReconciliationCompletedSignal.AddListener(OnFetchDataForIdentityReconciliationCompleted);
            
            IxlaRiaInterface.GetSignalWithParams<SaveToIdentityReconciliationHistorySignal, List<string>, string>()
                .AddListener(OnIdentityPicked);
        }

        /// <summary>
        /// This must name the same handler methods that AddListenersForIdentityReconciliation used,
        /// or the removals will not match. OnPlayerChoseIdentity calls it before dispatching the
        /// identity change.
        /// </summary>
        private void RemoveListenersForIdentityReconciliation()
        {
            StartFetchDataForIdentityReconciliationSignal sigGetData =
                IxlaRiaInterface.GetSignalWithParam<StartFetchDataForIdentityReconciliationSignal, List<string>>();
            sigGetData.RemoveListener(OnStartFetchDataForIdentityReconciliationSignal);

            SocialTriggerSoftRestartSignal sigReconcilePlayerProfileAndRestart =
                IxlaRiaInterface.GetSignal<SocialTriggerSoftRestartSignal>();
            sigReconcilePlayerProfileAndRestart.RemoveListener(OnPlayerChoseIdentity);
            
            OnLookUpDataForIdentityReconciliationCompletedSignal.RemoveListener(OnFetchDataForIdentityReconciliationCompleted);
            
            IxlaRiaInterface.GetSignalWithParams<SaveToIdentityReconciliationHistorySignal, List<string>, string>()
                .RemoveListener(OnIdentityPicked);
        }

        private void AddListenersForIxlaRiaTelemetry()
        {
            SendIxlaRiaTelemetrySignal ixlaRiaTelemetrySignal = 
                IxlaRiaInterface.GetSignalWithParams<SendIxlaRiaTelemetrySignal, string, Dictionary<string, string>>();
            ixlaRiaTelemetrySignal.AddListener(OnIxlaRiaTelemetryEvent);
        }

        /// <summary>
        /// OnPlayerChoseIdentity also calls this, so IxlaRia telemetry stops reaching
        /// SocialTelemetryService once an identity change starts.
        /// </summary>
        private void RemoveListenersForIxlaRiaTelemetry()
        {
            SendIxlaRiaTelemetrySignal ixlaRiaTelemetrySignal = 
                IxlaRiaInterface.GetSignalWithParams<SendIxlaRiaTelemetrySignal, string, Dictionary<string, string>>();
            ixlaRiaTelemetrySignal.RemoveListener(OnIxlaRiaTelemetryEvent);
        }

        private void OnIxlaRiaTelemetryEvent(string eventType, Dictionary<string, string> eventParams)
        {
            SocialTelemetryUtilities.ProcessTelemetryEvent(eventType, eventParams);
        }

        /// <summary>
        /// The history containers are created on first use. Each pick is appended, with repeats
        /// kept, and persisted at once.
        /// </summary>
        private void OnIdentityPicked(List<string> personaIdsToPickFrom, string personaIDPicked)
        {
            LocalData localData = LocalDataProvider.GetLocalData();

            if (localData.ProfileSelectionHistory == null)
            {
                localData.ProfileSelectionHistory = new IdentityReconciliationHistory();
            }
            
            if (localData.ProfileSelectionHistory.Selections == null)
            {
                localData.ProfileSelectionHistory.Selections = new List<IdentityReconciliationSelections>();
            }

            IdentityReconciliationSelections selectionData = new IdentityReconciliationSelections();
            // The candidate list is copied, so later changes to the caller's list do not alter the
            // saved entry.
            selectionData.IdentitiesToPickFrom = new List<string>(personaIdsToPickFrom);
            selectionData.IdentityPicked = personaIDPicked;
            
            localData.ProfileSelectionHistory.Selections.Add(selectionData);
            
            LocalDataProvider.PersistLocalData();
        }

        /// <summary>
        /// Replays every saved pick into the interface, oldest first, and does nothing when there
        /// is no history. Calling it again adds the same entries again.
        /// </summary>
        public void NotifyAboutIdentityReconciliationHistory()
        {
            LocalData localData = LocalDataProvider.GetLocalData();
            if (localData.ProfileSelectionHistory == null ||
                localData.ProfileSelectionHistory.Selections == null ||
                localData.ProfileSelectionHistory.Selections.Count == 0)
            {
                return;
            }

            foreach (IdentityReconciliationSelections entry in localData.ProfileSelectionHistory.Selections)
            {
                IxlaRiaInterface.IdentityReconciliationHistoryAddEntry(
                    entry.IdentitiesToPickFrom, entry.IdentityPicked);
            }
        }
        
        /// <summary>
        /// Only the IsCoppaCompliant flag is stored for each persona. An existing persona's entry
        /// is replaced, a new one is added, and the cache is persisted on every change.
        /// </summary>
        private void OnFriendInfoCacheChange(string personaID, FriendCachedInformation info)
        {
            IxlaRiaLog.Log("FRIEND INFO CACHE CHANGE");
            LocalData localData = LocalDataProvider.GetLocalData();

            if (localData.FriendsInformationCache == null)
            {
                localData.FriendsInformationCache = new FriendsInformationCache();
            }
            
            if (localData.FriendsInformationCache.FriendInfo == null)
            {
                localData.FriendsInformationCache.FriendInfo = new Dictionary<string, FriendInformation>();
            }

            FriendInformation friendData = new FriendInformation();
            friendData.IsCoppaCompliant = info.IsCoppaCompliant;

            if (!localData.FriendsInformationCache.FriendInfo.ContainsKey(personaID))
            {
                localData.FriendsInformationCache.FriendInfo.Add(personaID, friendData);
            }
            else
            {
                localData.FriendsInformationCache.FriendInfo[personaID] = friendData;
            }

            LocalDataProvider.PersistLocalData();
        }
        
        /// <summary>
        /// Rebuilds a FriendCachedInformation for each stored persona from its saved COPPA flag and
        /// hands the whole dictionary to the interface. Nothing is sent when the cache is missing
        /// or empty.
        /// </summary>
        public void NotifyAboutFriendsInformationCache()
        {
            IxlaRiaLog.Log("NOTIFY ABOUT FRIENDS INFORMATION CACHE");
            LocalData localData = LocalDataProvider.GetLocalData();
            
            if (localData.FriendsInformationCache == null || 
                localData.FriendsInformationCache.FriendInfo == null ||
                localData.FriendsInformationCache.FriendInfo.Count == 0)
            {
                return;
            }
            
            Dictionary<string, FriendCachedInformation> frinendCacheCollection = new Dictionary<string, FriendCachedInformation>();
            
            foreach (var entry in localData.FriendsInformationCache.FriendInfo)
            {
                frinendCacheCollection.Add(entry.Key, new FriendCachedInformation(entry.Value.IsCoppaCompliant));
            }
            
            IxlaRiaInterface.FriendsSetInfoCache(frinendCacheCollection);
        }

        public void ShowIdentityReconciliationScreen()
        {
            IxlaRiaInterface.ViewSetVisibility(SocialViewLayer.IdentityConflictResolver, new SocialViewVisibilityParams(SocialViewLayerAction.Show));
        }
        
        /// <summary>
        /// Each entry is converted to a GameIdentityData in the same order, keeping its Index,
        /// persona ID, last-played value and cards collected. The flag becomes true only when the
        /// interface exists and at least one entry came back. For example, an empty set leaves the
        /// flag false and sends nothing to IxlaRia.
        /// </summary>
        private void OnFetchDataForIdentityReconciliationCompleted(IdentityDataSet set)
        {
            IdentityData[] identityData = new IdentityData[set.DataSet.Count];
            for (int i = 0; i < set.DataSet.Count; ++i)
            {
                identityData[i] = new GameIdentityData(set.DataSet[i].Index,
                    set.DataSet[i].PersonaID, set.DataSet[i].LastPlayed, set.DataSet[i].CardsCollected); 
            }

            if (IxlaRiaInterface != null && identityData.Length > 0)
            {
                HasUserDataForConflictedPersonasLoaded = true;
                
                if (HasUserDataForConflictedPersonasLoaded)
                {
                    IxlaRiaInterface.IdentityReconciliationUpdatedWithAppendedGameData(identityData);
                }
            }
            else
            {
                HasUserDataForConflictedPersonasLoaded = false;
            }
        }

        /// <summary>
        /// This runs the same path as an IxlaRia request, so a cheat can start a lookup for any
        /// list of persona IDs.
        /// </summary>
        public void Cheat_StartFetchDataForIdentityReconciliationSignal(List<string> personaIDs)
        {
            OnStartFetchDataForIdentityReconciliationSignal(personaIDs);
        }

        /// <summary>
        /// Stores a copy of the IDs before dispatching, because the lookup signal has no arguments
        /// and its handler reads them back through GetConflictedPersonaIDs.
        /// </summary>
        private void OnStartFetchDataForIdentityReconciliationSignal(List<string> personaIDs)
        {
            ConflictedIDs = new List<string>(personaIDs);
            
            LookUpDataForIdentityReconciliationSignal.Dispatch();
        }
        
        /// <summary>
        /// When online, the reconciliation and telemetry listeners are removed before
        /// IdentityChangedSignal goes out. When offline, the listeners stay in place, so a later
        /// soft-restart signal reaches this method again.
        /// </summary>
        private void OnPlayerChoseIdentity()
        {
            if (!IsOffline())
            {
                RemoveListenersForIdentityReconciliation();
                RemoveListenersForIxlaRiaTelemetry();
                IdentityChangedSignal.Dispatch();
            }
            else
            {
                OnlineRequiredForIdentityReconciliationSignal.Dispatch();
            }
        }

        /// <summary>
        /// Adds handlers for the invite count, for friends and invites being stored, and for friend
        /// cache changes, which are saved to LocalData.
        /// </summary>
        private void AddListenersForFriendServices()
        {
            IxlaRiaInterface.GetSignalWithParam<OnNumberOfInvitesChangedSignal, int>().
                AddListener(OnNumberOfInvitesChanged);

            IxlaRiaInterface.GetSignal<OnSuccessfullyAddedFriendsAndInvitesToDatabaseSignal>().
                AddListener(OnSuccessfullyAddedFriendsAndInvitesToDatabase);
            
            IxlaRiaInterface.GetSignalWithParams<SocialFriendInfoCacheChangedSignal, string, FriendCachedInformation>().
                AddListener(OnFriendInfoCacheChange);
        }

        /// <summary>
        /// Passes the persona ID to the interface's image lookup, with no null check on the
        /// interface.
        /// </summary>
        public Sprite GetFacebookPicGivenPersonaID(string personaID)
        {
            return IxlaRiaInterface.GetImageForPersonaID(personaID);
        }

        private void OnSuccessfullyAddedFriendsAndInvitesToDatabase()
        {
            TryDisplayFriendsScreenSignal.Dispatch();
        }
        
        /// <summary>
        /// IxlaRiaInterface is left null when the prefab is missing or its instance has no
        /// IxlaRiaInterface component.
        /// </summary>
        private void CreateIxlaRiaInterface()
        {
            GameObject ixlaRia = InstantiateSocialPrefab(IxlaRiaInterfacePath);
            
            if (ixlaRia != null)
            {
                IxlaRiaInterface = ixlaRia.GetComponent<IxlaRiaInterface>();
            }
        }
        
        /// <summary>
        /// Returns null without touching AntViewGameObject when the resource is missing. Otherwise
        /// it instantiates the prefab and places it under ApplicationRoot if that object exists. If
        /// it does not, the instance stays at the scene root and the lookup is tried again on the
        /// next call.
        /// </summary>
        private GameObject InstantiateSocialPrefab(string path)
        {
            GameObject ixlaRiaGameObjectBase = 
                ResourceLoader.LoadResource<GameObject>(SocialBundlePath + path);

            if (ixlaRiaGameObjectBase == null)
            {
                ChannelLogger.LogError("SOCIAL", "ixlaRiaGameObjectBase is null.");
                return null;
            }
            
            AntViewGameObject = UnityEngine.Object.Instantiate(ixlaRiaGameObjectBase);
            
            ApplicationRootGameObject =  ApplicationRootGameObject ?? GameObject.Find("ApplicationRoot");
            if (ApplicationRootGameObject != null)
            {
                // Passing false keeps the prefab's local position, rotation and scale relative to
                // the new parent, instead of its world placement.
                AntViewGameObject.transform.SetParent(ApplicationRootGameObject.transform, false);
            }

            return AntViewGameObject;
        }

        private void SetupResourceLoader()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.ViewSetResourceLoader(HeroesSocialResourceLoader);
            }
        }
        
        private void SetupLocalizer()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.ViewSetLocalizer(HeroesSocialLocalizer);
            }
        }

        /// <summary>
        /// The service is started in both cases; the kill switch only chooses the NoEmbed
        /// configuration instead of Normal.
        /// </summary>
        public void InitiateSocialComponents()
        {
            SocialStartConfig socialStartConfig = IsKillSwitched()
                ? SocialStartConfig.NoEmbed
                : SocialStartConfig.Normal;

            IxlaRiaInterface.SocialStartService(socialStartConfig);
        }
        
        /// <summary>
        /// When kill-switched, this returns false without asking the interface.
        /// </summary>
        public bool IsUserPersonaDisplayNameSet()
        {
            if (IsKillSwitched())
            {
                return false;
            }
            
            return IxlaRiaInterface.HasPersonaNameBeenSet();
        }
        
        /// <summary>
        /// When kill-switched, this returns an empty string without asking the interface.
        /// </summary>
        public string GetUserPersonaDisplayName()
        {
            if (IsKillSwitched())
            {
                return string.Empty;
            }
            
            return IxlaRiaInterface.GetPersonaName();
        }

        public void CoppaAgeEnteredForEditor(int age)
        {
        }
        
        /// <summary>
        /// Tells the interface that the user's COPPA age has changed.
        /// </summary>
        public void CoppaAgeEntered()
        {
            IxlaRiaInterface.UserCoppaAgeChanged();
        }

		/// <summary>
		/// The checks run in order: kill switch, then interface. The UsernamePrompt funnel event is
		/// recorded, and the success callback stored, only when the name-entry view is actually
		/// about to be shown.
		/// </summary>
		public virtual void ShowPersonaNameSelector(Action personaNameSetSuccessAction)
        {
            if (IsKillSwitched())
            {
                return;
            }
            
            ChannelLogger.LogVerbose("SOCIAL","Show Persona Name Selector");
            
            if (IxlaRiaInterface == null)
            {
                ChannelLogger.LogError("SOCIAL","Unable to show name selector. IxlaRiaInterface is null.");
                return;
            }

            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.UsernamePrompt);

            PersonaNameSetSuccessAction = personaNameSetSuccessAction;
            
            IxlaRiaInterface.ViewSetVisibility(SocialViewLayer.NameEntry, new SocialViewVisibilityParams(SocialViewLayerAction.Show));
        }
        
        /// <summary>
        /// On Completed, the UsernameInput event reports the number of failures counted. For
        /// example, two FailureNimbleSubmitData events followed by Completed report 2. Other
        /// actions are ignored.
        /// </summary>
        private void OnSocialViewStatusEventNameEntry(SocialViewStatusParams data)
        {
            // NOTE : counts the failed submissions before a successful name entry.
            if (data.Action == SocialViewAction.FailureNimbleSubmitData)
            {
                PersonaNameSelectorAttemptsForSuccess++;
            }
            else if (data.Action == SocialViewAction.Completed)
            {
                FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.UsernameInput, PersonaNameSelectorAttemptsForSuccess);
                
                if (PersonaNameSetSuccessAction != null)
                {
                    PersonaNameSetSuccessAction();
                }
            }
        }

        /// <summary>
        /// The count is stored before the signal goes out, so listeners that call
        /// GetPendingInvitesCount see the new value.
        /// </summary>
        private void OnNumberOfInvitesChanged(int count)
        {
            NumberOfPendingInvites = count;
            OnPendingInviteSignal.Dispatch();   
        }

        /// <summary>
        /// Does nothing when kill-switched, and logs an error without changing presence when there
        /// is no interface.
        /// </summary>
        public void SetPresenceStatus(string status)
        {
            if (IsKillSwitched())
            {
                return;
            }
            
            if (IxlaRiaInterface == null)
            {
                ChannelLogger.LogError("SOCIAL","SetPresenceStatus failed as IxlaRiaInterface is null.");
                return;
            }

            IxlaRiaInterface.PresenceSetPlayerCurrent(status);
        }

        /// <summary>
        /// Returns the StatusID of the player's current presence. There is no null check on the
        /// interface.
        /// </summary>
        public string GetPresenceStatusKey()
        {
            return IxlaRiaInterface.PresenceGetPlayerCurrent().StatusID;
        }

        /// <summary>
        /// Start calls this with the collection presence. Without an interface the definition is
        /// logged as failed and dropped.
        /// </summary>
        public void PresenceAddCustomDefinition(UserPresence presence)
        {
            if (IxlaRiaInterface == null)
            {
                ChannelLogger.LogError("SOCIAL","PresenceAddCustomDefinition failed as IxlaRiaInterface is null.");
                return;
            }

            IxlaRiaInterface.PresenceAddCustomDefinition(presence);
        }

        public void DoNetworkConnectionGate(Action onConnected, Action onNotConnected)
        {
            IxlaRiaInterface.DoNetworkConnectionGate(onConnected, onNotConnected);
        }

        public void FetchFriendsAndInvites()
        {
            IxlaRiaInterface.FriendsStartDataFetch();
        }
        
        /// <summary>
        /// Does nothing when the interface is missing.
        /// </summary>
        public void SetFriendsListVisibility(SocialViewLayerAction action)
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaInterface.ViewSetVisibility(SocialViewLayer.FriendScreen, new SocialViewVisibilityParams(action));
            }
        }

        public List<string> GetFriendsPersonaIds()
        {
            return IxlaRiaInterface.FriendsGetPersonaIds();
        }

        /// <summary>
        /// The same filter is attached to the friend-added and invitation-added signals, so names
        /// are cleaned on both paths. A signal the interface returns as null is skipped.
        /// </summary>
        public void AddFriendRecordFilters()
        {
            var fridendAddedSignal = IxlaRiaInterface.GetFriendAddedSignal();
            if (fridendAddedSignal != null)
            {
                fridendAddedSignal.AddListener(DoFilterIncomingFriendRecord);    
            }

            var invitationAddedSignal = IxlaRiaInterface.GetInvitationAddedSignal();
            if (invitationAddedSignal != null)
            {
                invitationAddedSignal.AddListener(DoFilterIncomingFriendRecord);
            }
        }

        /// <summary>
        /// Anonymous friends are checked with the player-name validator and the others with the
        /// Facebook-name validator. Each rejected character is replaced in place by '?', so the
        /// length stays the same. For example, if only the last character of "Ann!" is rejected,
        /// the name becomes "Ann?".
        /// </summary>
        private void DoFilterIncomingFriendRecord(FriendRecord friendRecord)
        {
            NameValidatorService filter;
            if (friendRecord.IsAnonymousFriend)
            {
                filter = IxlaRiaInterface.GetInstance<PlayerNameValidatorService>();
            }
            else
            {
                filter = IxlaRiaInterface.GetInstance<FacebookNameValidatorService>();
            }

            char[] chars = friendRecord.DisplayName.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (!filter.IsCharacterValid(chars[i]))
                {
                    chars[i] = '?';
                }
            }
            
            friendRecord.DisplayName = new string(chars);
        }
        
        /// <summary>
        /// The telemetry source records where the identity settings screen was opened from: the
        /// returning-player screen or the settings screen.
        /// </summary>
        public void ShowIdentitySettingsScreen(bool isComingFromReturningPlayerScreen = false)
        {
            TelemetrySocialFeature telemetryOpenedFrom = isComingFromReturningPlayerScreen ? TelemetrySocialFeature.ReturningPlayerScreen : TelemetrySocialFeature.SettingsScreen;
            IxlaRiaInterface.ViewSetVisibility(SocialViewLayer.IdentitySettings, new SocialViewVisibilityParams(SocialViewLayerAction.Show, telemetryOpenedFrom));
        }

        /// <summary>
        /// This and the following Google Play calls pass straight to the interface, with no
        /// kill-switch or null check.
        /// </summary>
        public void GoogleSignIn()
        {
            IxlaRiaInterface.GooglePlaySignIn();
        }
        
        public void GoogleSignOut()
        {
            IxlaRiaInterface.GooglePlaySignOut();
        }

        public void GoogleUnlockAchievement(string achievementId)
        {
            IxlaRiaInterface.GooglePlayUnlockAchievement(achievementId);
        }

        public void GoogleIncrementAchievement(string achievementId, int incrementValue)
        {
            IxlaRiaInterface.GooglePlayIncrementAchievement(achievementId, incrementValue);
        }
        
        public void GoogleShowAchievementsMenu()
        {
            IxlaRiaInterface.GooglePlayShowAchievementsMenu();
        }
        
        /// <summary>
        /// Each listener is added only when the interface, the listener and the signal all exist. A
        /// missing part is skipped without any error.
        /// </summary>
        public void AddGameCenterLoginListeners(Action gameCenterLoggedInListener, Action gameCenterLoginCancelListener)
        {
            if (IxlaRiaInterface != null)
            {
                OnGameCenterLoginSuccededSignal gcLoginSucceded =
                    IxlaRiaInterface.GetSignal<OnGameCenterLoginSuccededSignal>();
                if (gameCenterLoggedInListener != null && gcLoginSucceded != null)
                {
                    gcLoginSucceded.AddListener(gameCenterLoggedInListener);
                }

                OnGameCenterLoginCancelledSignal gcLoginCanceled =
                    IxlaRiaInterface.GetSignal<OnGameCenterLoginCancelledSignal>();
                if (gameCenterLoginCancelListener != null && gcLoginCanceled != null)
                {
                    gcLoginCanceled.AddListener(gameCenterLoginCancelListener);
                }
            }
        }

        /// <summary>
        /// The delegates passed must be the same ones that were added, or the removal will not
        /// match.
        /// </summary>
        public void RemoveGameCenterLoginListeners(Action gameCenterLoggedInListener, Action gameCenterLoginCancelListener)
        {
            if (IxlaRiaInterface != null)
            {
                OnGameCenterLoginSuccededSignal gcLoginSucceded =
                    IxlaRiaInterface.GetSignal<OnGameCenterLoginSuccededSignal>();
                if (gameCenterLoggedInListener != null && gcLoginSucceded != null)
                {
                    gcLoginSucceded.RemoveListener(gameCenterLoggedInListener);
                }

                OnGameCenterLoginCancelledSignal gcLoginCanceled =
                    IxlaRiaInterface.GetSignal<OnGameCenterLoginCancelledSignal>();
                if (gameCenterLoginCancelListener != null && gcLoginCanceled != null)
                {
                    gcLoginCanceled.RemoveListener(gameCenterLoginCancelListener);
                }
            }
        }

        /// <summary>
        /// The conflict-status listener is attached before the login starts, so the no-conflict
        /// result of this login is caught.
        /// </summary>
        public void StartGameCenterLoginFlow()
        {
            if (IxlaRiaInterface != null)
            {
                IxlaRiaLog.Log("StartGameCenterLoginFlow Start");
                AddLoginStatusIdentityConflictListener();
                IxlaRiaInterface.GameCenterStartLogin();
            }
        }

        /// <summary>
        /// Start calls this as well as StartGameCenterLoginFlow. Each listener removes itself after
        /// its first result.
        /// </summary>
        public void AddLoginStatusIdentityConflictListener()
        {
            AddIdentityConflictListener(OnHasIdentityConflict);
        }
        
        /// <summary>
        /// This is a one-shot listener: it unsubscribes after the first status it receives. Only a
        /// false value dispatches UserLoggedInNoConflictsFound; a true value sends nothing from
        /// here.
        /// </summary>
        private void OnHasIdentityConflict(bool hasConflict)
        {
            IxlaRiaLog.Log("OnHasIdentityConflict : " + hasConflict);

            if (!hasConflict)
            {
                SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.UserLoggedInNoConflictsFound);
            }

            RemoveIdentityConflictListener(OnHasIdentityConflict);
        }

        /// <summary>
        /// There is no null check on the interface, so this must only be called after Start has
        /// created it.
        /// </summary>
        public void AddIdentityConflictListener(Action<bool> identityConflictListener)
        {
            IxlaRiaLog.Log("AddIdentityConflictListener");
            SocialIdentityConflictStatusChangedSignal signal = 
                IxlaRiaInterface.GetSignalWithParam<SocialIdentityConflictStatusChangedSignal, bool>();
            signal.AddListener(identityConflictListener);
        }

        public void RemoveIdentityConflictListener(Action<bool> identityConflictListener)
        {
            IxlaRiaLog.Log("RemoveIdentityConflictListener");
            SocialIdentityConflictStatusChangedSignal signal = 
                IxlaRiaInterface.GetSignalWithParam<SocialIdentityConflictStatusChangedSignal, bool>();
            signal.RemoveListener(identityConflictListener);
        }

        /// <summary>
        /// Adds the listener only when it and the interface's signal are both non-null.
        /// </summary>
        public void AddIdentityConflictScreenBlockingDialogDismissedListener(Action<bool> identityConflictScreenDismissedListener)
        {
            IdentityConflictScreenBlockingDialogDismissedSignal signal =
                IxlaRiaInterface.GetSignalWithParam<IdentityConflictScreenBlockingDialogDismissedSignal, bool>();
            if (identityConflictScreenDismissedListener != null && signal != null)
            {
                signal.AddListener(identityConflictScreenDismissedListener);
            }
        }

        public void RemoveIdentityConflictScreenBlockingDialogDismissedListener(Action<bool> identityConflictScreenDismissedListener)
        {
            IdentityConflictScreenBlockingDialogDismissedSignal signal =
                IxlaRiaInterface.GetSignalWithParam<IdentityConflictScreenBlockingDialogDismissedSignal, bool>();
            if (identityConflictScreenDismissedListener != null && signal != null)
            {
                signal.RemoveListener(identityConflictScreenDismissedListener);
            }
        }

        /// <summary>
        /// Adds the listener only when the interface returns the signal. The listener receives the
        /// event raised when an authenticator logs out while a conflict is being resolved.
        /// </summary>
        public void AddAuthenticatorLoggedOutWhileResolvingConflictListener(Action unexpectedAuthLoggedOutListener)
        {
            AuthenticatorLoggedOutWhenResolvingConflictSignal signal =
                IxlaRiaInterface.GetSignal<AuthenticatorLoggedOutWhenResolvingConflictSignal>();
            
            if (signal != null)
            {
                signal.AddListener(unexpectedAuthLoggedOutListener);
            }
        }

        public void RemoveAuthenticatorLoggedOutWhileResolvingConflictListener(Action unexpectedAuthLoggedOutListener)
        {
            AuthenticatorLoggedOutWhenResolvingConflictSignal signal =
                IxlaRiaInterface.GetSignal<AuthenticatorLoggedOutWhenResolvingConflictSignal>();
            
            if (signal != null)
            {
                signal.RemoveListener(unexpectedAuthLoggedOutListener);
            }
        }

        public void ShowGameCenterPersonaConflictScreen()
        {
            IxlaRiaInterface.GameCenterPersonaConflictRequestOrSomething();
        }

        /// <summary>
        /// Goes from the game into IxlaRia: it reports the cancelled authenticator by dispatching
        /// the interface's login-failed signal with that authenticator's name.
        /// </summary>
        public void ForwardSecondaryAuthenticatorLoginCancelled(string authenticator)
        {
            IxlaRiaInterface.GetSignalWithParam<LoginToSecondaryAuthenticatorFailedSignal, string>().Dispatch(authenticator);
        }

        /// <summary>
        /// Only LoginStarted, Success and Fail are handled; any other status is ignored.
        /// </summary>
        private void OnSocialSecondaryAuthenticatorStatusEvent(SocialSecondaryAuthenticatorStatusParams eventParams)
        {
            switch (eventParams.Status)
            {
                case SocialSecondaryAuthenticatorStatusEvent.LoginStarted:
                    OnStartedLoginToSecondaryAuthenticator(eventParams.Authenticator);
                    break;
                case SocialSecondaryAuthenticatorStatusEvent.Success:
                    OnLoginToSecondaryAuthenticatorSuccessful();
                    break;
                case SocialSecondaryAuthenticatorStatusEvent.Fail:
                    OnLoginToSecondaryAuthenticatorFailed();
                    break;
            }
        }
         
        /// <summary>
        /// The chosen authenticator is announced first, then the login status moves to
        /// LaunchedExternalAuthenticator.
        /// </summary>
        private void OnStartedLoginToSecondaryAuthenticator(string authenticatorType)
        {
            IxlaRiaLog.Log("OnStartedLoginToSecondaryAuthenticator");
            SocialAccountSelectionSignal.Dispatch(authenticatorType);
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.LaunchedExternalAuthenticator);
        }

        private void OnLoginToSecondaryAuthenticatorFailed()
        {
            IxlaRiaLog.Log("OnLoginToSecondaryAuthenticatorFailed");
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.ExternalAuthenticatorFailedOrClosed);
        }

        /// <summary>
        /// Success only means conflicts are possible. Whether any exist arrives later through the
        /// identity-conflict status signal.
        /// </summary>
        private void OnLoginToSecondaryAuthenticatorSuccessful()
        {
            IxlaRiaLog.Log("OnLoginToSecondaryAuthenticatorSuccessful");
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.UserLoggedInPotentialConflicts);
        }

        /// <summary>
        /// The reconciliation signal and the login-status signal both report that a restart is
        /// needed.
        /// </summary>
        private void OnConflictResolvedWithIdentityChange()
        {
            IxlaRiaLog.Log("OnConflictResolvedWithIdentityChange");
            SocialIdentityReconciliationSignal.Dispatch(SocialIdentityReconciliationStatus.ConflictResolvedRestartNeeded);
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.ConflictResolvedRestartNeeded);
        }

        /// <summary>
        /// Both signals report that the conflict was resolved without needing a restart.
        /// </summary>
        private void OnConflictResolvedWithoutIdentityChange()
        {
            IxlaRiaLog.Log("OnConflictResolvedWithoutIdentityChange");
            SocialIdentityReconciliationSignal.Dispatch(SocialIdentityReconciliationStatus.ConflictResolvedNoRestartNeeded);
            SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.ConflictResolvedNoRestartNeeded);
        }

        /// <summary>
        /// Only the Visible action is acted on; the other actions for this view are ignored.
        /// </summary>
        private void OnSocialViewStatusEventIdentityConflictResolver(SocialViewStatusParams data)
        {
            SocialViewAction action = data.Action;
            if (action == SocialViewAction.Visible)
            {
                // Screen just loaded => screen displayed to the user
                IxlaRiaLog.Log("IdentityConflictResolutionScreenShown");
                SocialLoginStatusChangedSignal.Dispatch(SocialLoginStatus.IdentityConflictResolutionScreenShown);
            }        
        }

        /// <summary>
        /// The interface is told about the soft restart before the game-side identity change is
        /// dispatched.
        /// </summary>
        public void PrepareForGameRestart()
        {
            IxlaRiaInterface.NotifySocialOnSoftRestart();
            IdentityChangedSignal.Dispatch();
        }

        /// <summary>
        /// The spawner is searched for under AntViewGameObject, so this depends on that field
        /// holding the AntView instance. Nothing happens if no spawner is found.
        /// </summary>
        public void CheatShowMenu()
        {
            if (IsKillSwitched())
            {
                ChannelLogger.LogWarning("SOCIAL", "Cheat Menu : Disabled due to kill switch or GATS.");
                return;
            }
            
            Carrot.CheatMenuSpawner cheatMenuSpawner = AntViewGameObject.GetComponentInChildren<Carrot.CheatMenuSpawner>();
            
            if (cheatMenuSpawner != null)
            {
                cheatMenuSpawner.SpawnCheatMenu();
            }
        }

        /// <summary>
        /// This and the remaining queries pass straight to the interface, with no null check.
        /// </summary>
        public bool IdentityHasConflicts()
        {
            return IxlaRiaInterface.IdentityHasConflicts();
        }
        
        public bool IsLoggedInToSecondaryAuthenticator()
        {
            return IxlaRiaInterface.IsLoggedInToSecondaryAuthenticator();
        }
        
        public bool IsAuthenticatedByGooglePlay()
        {
            return IxlaRiaInterface.IsAuthenticatedByGooglePlay();   
        }
        
        public bool IsAuthenticatedByGameCenter()
        {
            return IxlaRiaInterface.IsAuthenticatedByGameCenter();
        }
    }

    
}
