using Carrot;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// This class is the primary interface for IxlaRia.
    /// </summary>
    public class IxlaRiaInterface : ContextView
    {

        /// <summary>
        /// Should we set up anything regarding social systems automatically?
        /// </summary>
        public bool ShouldInitiateSocialComponentsAutomatically;

        /// <summary>
        /// Should we set the user coppaCompliance value automatically?
        /// </summary>
        public bool ShouldSetUserCoppaCompliantAutomatically;

        /// <summary>
        /// If set to true, prevent the 'identitiy reconciliation' screen from showing - will force the identity to the 'most recent'
        /// </summary>
        public bool PreventIdentityReconciliationScreenFromShowing;

        /// <summary>
        /// If set to false, prevent 'launching' IxlaRia when it awakes in the scene. 
        /// </summary>
        public bool AutoLaunch = true;

        /// <summary>
        /// Sets up the IxlaRiaInterface.
        /// </summary>
        public IxlaRiaInterface()
            : base()
        {
        }

        /// <summary>
        /// Config must be initialized before Launch, because the context created there reads it.
        /// With AutoLaunch off, the host has to call Launch itself before using any Dispatch or Get
        /// method below.
        /// </summary>
        private void Awake()
        {
            Initialize();

            if (AutoLaunch)
            {
                Launch();
            }
        }

        /// <summary>
        /// Launch stores whatever this returns as the context, and every accessor below reads it
        /// back through an "as IxlaRiaContext" cast. Subclasses override this to supply their own
        /// context.
        /// </summary>
        protected virtual IxlaRiaContext CreateContext()
        {
            return new IxlaRiaDefaultContext(this);
        }

        /// <summary>
        /// Allows the config to be setup for the inteface. This can be overwritten by subclasses that require custom config properties.
        /// </summary>
        protected virtual void Initialize()
        {
            // Subclasses needing extra config keys override this. Awake calls it before Launch, so
            // values set here are in place when the context starts.
            IxlaRiaConfig.Instance.Initialize();
        }

        /// <summary>
        /// Launches the framework.
        /// </summary>
        public void Launch()
        {
            // Each call builds and launches a fresh context and replaces the stored one, so
            // calling Launch twice creates a second context.
            context = CreateContext();
            context.Launch();
        }

        /// <summary>
        /// Dispatches a generic, argument-less signal that the framework can ingest.
        /// </summary>
        /// <typeparam name="T">The type of Signal to dispatch.</typeparam>
        public void DispatchSignal<T>()
            where T : Signal
        {
            // Requires Launch to have run first; before that, context is null and this line throws
            // a NullReferenceException. The null check below only covers the binder returning
            // null.
            T sig = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

            if (sig != null)
            {
                sig.Dispatch();
            }
        }

        /// <summary>
        /// Dispatches a generic signal with one parameter that the framework can ingest.
        /// </summary>
        /// <typeparam name="T">The type of Signal to dispatch.</typeparam>
        public void DispatchSignalWithValue<T, U>(U param)
            where T : Signal<U>
        {
            // T is resolved from the binder, so the signal type must be bound in the context. U
            // only fixes the payload type passed to Dispatch.
            T sig = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

            if (sig != null)
            {
                sig.Dispatch(param);
            }
        }

        /// <summary>
        /// Dispatches a generic signal with two parameters that the framework can ingest.
        /// </summary>
        /// <typeparam name="T">The type of Signal to dispatch.</typeparam>
        public void DispatchSignalWithValues<T, U, V>(U param, V param2)
            where T : Signal<U, V>
        {
            T sig = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

            if (sig != null)
            {
                sig.Dispatch(param, param2);
            }
        }

        /// <summary>
        /// Dispatches a generic signal with three parameters that the framework can ingest.
        /// </summary>
        /// <typeparam name="T">The type of Signal to dispatch.</typeparam>
        public void DispatchSignalWithValues<T, U, V, W>(U param, V param2, W param3)
            where T : Signal<U, V, W>
        {
            T sig = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

            if (sig != null)
            {
                sig.Dispatch(param, param2, param3);
            }
        }

        /// <summary>
        /// Dispatches a generic signal with four parameters that the framework can ingest.
        /// </summary>
        /// <typeparam name="T">The type of Signal to dispatch.</typeparam>
        public void DispatchSignalWithValues<T, U, V, W, X>(U param, V param2, W param3, X param4)
            where T : Signal<U, V, W, X>
        {
            T sig = ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();

            if (sig != null)
            {
                sig.Dispatch(param, param2, param3, param4);
            }
        }

        /// <summary>
        /// Gets an instance of a type.
        /// </summary>
        /// <typeparam name="T">The type of instance to retrieve.</typeparam>
        /// <returns>An instance of the type requested.</returns>
        public T GetInstance<T>()
        {
            // T must be bound in the context. Types bound with ToSingleton, such as
            // BootstrapController, come back as the same instance on every call.
            return ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
        }

        /// <summary>
        /// Gets an instance of Signal type.
        /// </summary>
        /// <typeparam name="T">The type of instance to retrieve.</typeparam>
        /// <returns>An instance of the type requested.</returns>
        public T GetSignal<T>()
            where T : Signal
        {
            // Callers receive the bound signal itself and can add listeners to it. The
            // parameterised variants below differ only in the generic constraint.
            return ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
        }

        /// <summary>
        /// Gets a Signal instance that has 1 param.
        /// </summary>
        /// <typeparam name="T">The Signal to retrieve.</typeparam>
        /// <typeparam name="U">The object to request.</typeparam>
        /// <returns>An instance of a signal.</returns>
        public T GetSignalWithParam<T, U>()
            where T : Signal<U>
        {
            return ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
        }

        /// <summary>
        /// Gets a Signal instance that has 2 params.
        /// </summary>
        /// <typeparam name="T">The Signal to retrieve.</typeparam>
        /// <typeparam name="U">The object to request.</typeparam>
        /// <returns>An instance of a signal.</returns>
        public T GetSignalWithParams<T, U, V>()
            where T : Signal<U, V>
        {
            return ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
        }

        /// <summary>
        /// Gets a Signal instance that has 3 params.
        /// </summary>
        /// <typeparam name="T">The Signal to retrieve.</typeparam>
        /// <typeparam name="U">The object to request.</typeparam>
        /// <returns>An instance of a signal.</returns>
        public T GetSignalWithParams<T, U, V, W>()
            where T : Signal<U, V, W>
        {
            return ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
        }

        /// <summary>
        /// Gets a Signal instance that has 4 params.
        /// </summary>
        /// <typeparam name="T">The Signal to retrieve.</typeparam>
        /// <typeparam name="U">The object to request.</typeparam>
        /// <returns>An instance of a signal.</returns>
        public T GetSignalWithParams<T, U, V, W, X>()
            where T : Signal<U, V, W, X>
        {
            return ((context as IxlaRiaContext).injectionBinder).GetInstance<T>();
        }

        /// <summary>
        /// Adds a key-value pair of config values to IxlaRia.
        /// </summary>
        /// <param name="configMap">Configuration goal.</param>
        /// <param name="overwriteExisting">Do we want to overwrite the existing config values?</param>
        /// <remarks>Some of Keys: ConnectionTimeoutLength, ConnectionRetryMaximum, UseFacebook, UseFacebookFriends, IsSocialUsed</remarks>
        public void AddConfigValues(IDictionary<string, object> configMap, bool overwriteExisting)
        {
            ((ICarrotConfig)IxlaRiaConfig.Instance).Set(configMap, overwriteExisting);
        }

        /// <summary>
        /// Sets a configuration entry by string key.
        /// </summary>
        /// <param name="key">The key name.</param>
        /// <param name="value">The new value for the key name.</param>
        public void SetConfigValue(string key, object value)
        {
            ((ICarrotConfig)IxlaRiaConfig.Instance).Set(key, value, true);
        }

        /// <summary>
        /// Sets the config value.
        /// </summary>
        /// <param name="key">The GeneralConfigKey of the value to set.</param>
        /// <param name="value">The value to set.</param>
        public void SetConfigValue(GeneralConfigKey key, object value)
        {
            // Always overwrites an existing value for the key. The string-key overload and
            // SetPrefabPath do the same.
            IxlaRiaConfig.Instance.Set(key, value, true);
        }

        /// <summary>
        /// Sets the prefab path.
        /// </summary>
        /// <param name="key">The PrefabPathConfigKey of the prefab path to overwrite.</param>
        /// <param name="path">The replacement prefab path.</param>
        public void SetPrefabPath(PrefabPathConfigKey key, string path)
        {
            IxlaRiaConfig.Instance.Set(key, path, true);
        }

        /// <summary>
        /// Gets the challenge ready for play signal to detect when challenge data is ready for use.
        /// </summary>
        /// <seealso cref="ChallengeReadyForPlaySignal"/>
        /// <returns>The challenge ready for play signal.</returns>
        public ChallengeReadyForPlaySignal GetChallengeReadyForPlaySignal()
        {
            // Listeners added to this signal hear when challenge data is ready for use.
            return ((context as IxlaRiaContext).injectionBinder).GetInstance<ChallengeReadyForPlaySignal>();
        }

        /// <summary>
        /// Tells IxlaRia to clear any saved challenge state.
        /// </summary>
        public void ChallengeClearState()
        {
            // ChallengeManager is resolved through the binder, so the same Launch precondition
            // applies.
            GetInstance<ChallengeManager>().ClearChallenge();
        }

        /// <summary>
        /// Tells the core IxlaRia framework to start the IxlaRia wrapper with the given options.
        /// </summary>
        /// <param name="config">The social config file to load.</param>
        /// <see cref="SocialStartConfig"/>
        public void SocialStartService(SocialStartConfig config)
        {
            // This method only dispatches; the start work happens in whatever command is bound to
            // SocialStartSignal.
            DispatchSignalWithValue<SocialStartSignal, SocialStartConfig>(config);
        }

        /// <summary>
        /// Notifies the social core that a 'soft' restart of the game has occurred. This resets
        /// the core service's logic to restart from the 'AgeGate'.
        /// </summary>
        public void NotifySocialOnSoftRestart()
        {
            DispatchSignal<SocialSoftRestartStartedSignal>();
        }

        /// <summary>
        /// Fetches the status of the IxlaRia wrapper.
        /// </summary>
        /// <returns>The status.</returns>
        public IxlaRiaServiceStatus GetServiceStatus()
        {
            // Returns null while IxlaRiaWrapper.Instance does not exist yet, so callers must
            // null-check the result.
            IxlaRiaServiceStatus status = null;

            if (IxlaRiaWrapper.Instance != null) {
                status = IxlaRiaWrapper.Instance.ServiceStatus;
            }

            return status;
        }

        /// <summary>
        /// Does the network connection gate action.
        /// </summary>
        /// <param name="onConnected">Action to perform when we are connected.</param>
        /// <param name="onNotConnected">Action to perform when we are not connected.</param>
        public void DoNetworkConnectionGate(Action onConnected, Action onNotConnected)
        {
            // Both callbacks travel in one response object because the signal carries a single
            // payload. Which one runs is decided by the command bound to the gate signal.
            DispatchSignalWithValue<SocialNetworkConnectionGateSignal, SocialNetworkConnectionGateResponse>(new SocialNetworkConnectionGateResponse() { NetworkConnectedAction = onConnected, NetworkNotConnectedAction = onNotConnected });
        }

        /// <summary>
        /// View: CloseAllScreens
        /// </summary>
        public void ViewCloseAllScreens()
        {
            IScreenLoader loader = GetInstance<IScreenLoader>();
            loader.CloseAllScreenViews();
        }

        /// <summary>
        /// Determines whether social UI has any open screenviews.
        /// </summary>
        /// <returns><c>true</c> if the screenviews are open; otherwise, <c>false</c>.</returns>
        public bool ViewHasAnyOpen()
        {
            IScreenLoader loader = GetInstance<IScreenLoader>();
            return loader.AreScreenViewsOpen();
        }

        /// <summary>
        /// Sets the visibility of a specific layer of the social UI.
        /// </summary>
        /// <param name="layer">The layer to set the visibility for - these are usually GameObject names.</param>
        /// <param name="viewParams">A set of parameters to communicate with the social UI - e.g. ScaleFactor set to 2 to make it twice as large.</param>
        /// <seealso cref="SocialViewVisibilityParams"/>
        public void ViewSetVisibility(SocialViewLayer layer, SocialViewVisibilityParams viewParams)
        {
            DispatchSignalWithValues<SocialViewsSetVisibilitySignal, SocialViewLayer, SocialViewVisibilityParams>(layer, viewParams);
        }

        /// <summary>
        /// Drops in a localizer interface so localization works and we can use the parent localizer (and its keys) instead.
        /// </summary>
        /// <param name="localizer">Localizer.</param>
        public void ViewSetLocalizer(ISocialLocalizer localizer)
        {
            DispatchSignalWithValue<SetupLocalizerSignal, ISocialLocalizer>(localizer);
        }

        /// <summary>
        /// Drops in a resourceloader interface so social can use the host game's resource loading.
        /// </summary>
        /// <param name="loader">Loader.</param>
        public void ViewSetResourceLoader(ISocialResourceLoader loader)
        {
            DispatchSignalWithValue<SetupResourceLoaderSignal, ISocialResourceLoader>(loader);
        }

        /// <summary>
        /// View: GetAllGameObjects
        /// </summary>
        /// <returns>The all screen GameObjects.</returns>
        public List<GameObject> ViewGetAllGameObjects()
        {
            IScreenLoader loader = GetInstance<IScreenLoader>();
            return loader.GetScreenGameObjects();
        }

        /// <summary>
        /// User: IsCoppaCompliantSet
        /// </summary>
        /// <param name="forceCompliance">If set to <c>true</c> force compliance.</param>
        public void UserCoppaCompliantForceSet(bool forceCompliance)
        {
            // Writes the static flag directly and dispatches nothing. UserCoppaAgeChanged is the
            // call that notifies the framework.
            IxlaRiaUser.StaticIsCoppaCompliant = forceCompliance;
        }

        /// <summary>
        /// Notifies the the COPPA age group has changed via outside force.
        /// </summary>
        public void UserCoppaAgeChanged()
        {
            DispatchSignal<SocialGamePlayerAgeChangedSignal>();
        }

        /// <summary>
        /// Identity: PersonaAvailable
        /// </summary>
        /// <returns><c>true</c>, if is persona available was determined, <c>false</c> otherwise.</returns>
        public bool IsPersonaAvailable()
        {
            // Requires IxlaRiaWrapper.Instance to exist; unlike GetServiceStatus and
            // IdentityHasConflicts, there is no null check here.
            return IxlaRiaWrapper.Instance.IsPersonaAvailable();
        }

        /// <summary>
        /// Identity: HasSetName
        /// </summary>
        /// <returns><c>true</c>, if persona name set by user, <c>false</c> otherwise.</returns>
        public bool HasPersonaNameBeenSet()
        {
            return IxlaRiaWrapper.Instance.HasPersonaNameBeenSetByUser();
        }

        /// <summary>
        /// Identity: PersonaName
        /// </summary>
        /// <returns>The persona name.</returns>
        public string GetPersonaName()
        {
            // DisplayName comes from the IxlaRiaUser bound in the context, not from
            // IxlaRiaWrapper.
            IxlaRiaUser user = (context as IxlaRiaContext).injectionBinder.GetInstance<IxlaRiaUser>();
            return user.DisplayName;
        }

        /// <summary>
        /// Identity: PersonaImageForPersonaID
        /// </summary>
        /// <returns>The image for persona I.</returns>
        /// <param name="personaID">Persona I.</param>
        public Sprite GetImageForPersonaID(string personaID)
        {
            return IxlaRiaWrapper.Instance.GetImageForPersonaID(personaID);
        }

        /// <summary>
        /// Identity: HasConflicts
        /// </summary>
        /// <returns><c>true</c>, if identities have Conflicts, <c>false</c> otherwise.</returns>
        public bool IdentityHasConflicts()
        {
            // Reports no conflicts, instead of throwing, while the wrapper does not exist yet.
            if (IxlaRiaWrapper.Instance == null) {
                return false;
            }

            return IxlaRiaWrapper.Instance.HasConflictedIds;
        }

        /// <summary>
        /// Allows identities to be shown saying which identity is the most recent (and displaying a (pick me) feature.
        /// </summary>
        /// <param name="allowed">If set to <c>true</c> allowed.</param>
        public void IdentityReconciliationScreenSetAllowed(bool allowed)
        {
            DispatchSignalWithValue<IdentitySetReconciliationScreenAllowedSignal, bool>(allowed);
        }

        /// <summary>
        /// Tells IxlaRia to start in 'offline' mode. No online connection will be made.
        /// </summary>
        /// <remarks>
        /// This allows you to use IxlaRia as a 'data handler' if you want all the benefits without social systems.
        /// </remarks>
        public void IdentityStartOffline()
        {
            DispatchSignal<SocialStartIdentityFlowOfflineSignal>();
        }

        /// <summary>
        /// Identity: IdentityReconciliationHistoryAddEntry
        /// </summary>
        /// <param name="identityChoices">Identity choices.</param>
        /// <param name="identityChosen">Identity chosen.</param>
        public void IdentityReconciliationHistoryAddEntry(List<string> identityChoices, string identityChosen)
        {
            // The player's choice is dispatched together with the full list of choices it was
            // picked from.
            DispatchSignalWithValues<OnIdentityReconciliationHistoryFetchedSignal, List<string>, string>(identityChoices, identityChosen);
        }

        /// <summary>
        /// If you're using the fancy history screen, this updates the identitty screen with appended game data.
        /// This should be called delayed from the identityHistoryAddEntry call, as soon as you have the game data.
        /// </summary>
        /// <param name="data">Data.</param>
        public void IdentityReconciliationUpdatedWithAppendedGameData(IdentityData[] data)
        {
            DispatchSignalWithValue<OnCompleteFetchDataForIdentityReconciliationSignal, IdentityData[]>(data);
        }

        /// <summary>
        /// Friends: GetFriends
        /// </summary>
        /// <returns>The friends.</returns>
        private List<FriendRecord> GetFriends()
        {
            // Throws if IxlaRiaWrapper.Instance is null; every friends method below goes through
            // here or the wrapper directly.
            FriendsDatabase friendDb = IxlaRiaWrapper.Instance.GetFriendsDatabase();
            return friendDb.FriendRecords;
        }

        /// <summary>
        /// Gets the list of friends' personaIDS, which can be cached and sent to services requiring persona id's.
        /// </summary>
        /// <returns>Persona ids</returns>
        public List<string> FriendsGetPersonaIds()
        {
            // Null records and records with a null or empty PersonaId are skipped, so the result
            // can be shorter than the friend list. Duplicates are kept, and no friends gives an
            // empty list.
            var personaIds = new List<string>();
            var friends = GetFriends();

            foreach (FriendRecord record in friends) {
                if (record != null && !string.IsNullOrEmpty(record.PersonaId)) {
                    personaIds.Add(record.PersonaId);
                }
            }

            return personaIds;
        }

        /// <summary>
        /// Tells the social server to fetch data about a persona.
        /// </summary>
        public void FriendsStartDataFetch()
        {
            DispatchSignalWithValue<FetchSocialDataSignal, FetchSocialDataType>(FetchSocialDataType.FRIENDS);
        }

        /// <summary>
        /// Friends: CacheFriendsInformation
        /// </summary>
        /// <param name="data">Data.</param>
        public void FriendsSetInfoCache(Dictionary<string, FriendCachedInformation> data)
        {
            DispatchSignalWithValue<OnFriendsCachedInformationFetchedSignal, Dictionary<string, FriendCachedInformation>>(data);
        }

        /// <summary>
        /// Friends: IAmFriendsWith
        /// </summary>
        /// <returns>The friend added signal.</returns>
        public Signal<FriendRecord> GetFriendAddedSignal()
        {
            // Invitations keep their own database, but it exposes additions through a property
            // also named FriendAddedSignal.
            return IxlaRiaWrapper.Instance.GetFriendsDatabase().FriendAddedSignal;
        }

        /// <summary>
        /// Friends: InvitationAdded
        /// </summary>
        /// <returns>The invitation added signal.</returns>
        public Signal<FriendRecord> GetInvitationAddedSignal()
        {
            return IxlaRiaWrapper.Instance.GetInvitationsDatabase().FriendAddedSignal;
        }

        /// <summary>
        /// Chat: UnreadMessageCount
        /// </summary>
        /// <returns>The unread message count.</returns>
        public int ChatGetUnreadMessageCount()
        {
            // Returns 0 when there is no chat database, so 0 means either no unread messages or no
            // database.
            ChatLogDatabase chatDatabase = IxlaRiaWrapper.Instance.GetChatDatabase();
            if (chatDatabase != null) {
                return chatDatabase.GetUnreadMessageCount();
            }

            return 0;
        }

        /// <summary>
        /// If the player is logged in to a secondary authenticator.
        /// </summary>
        /// <returns>Is Logged In</returns>
        public bool IsLoggedInToSecondaryAuthenticator()
        {
            // More than one logged-in authenticator counts as having a secondary one. With exactly
            // one, the primary, this is false.
            return IxlaRiaWrapper.Instance.NimbleNexus.GetLoggedInAuthenticators().Count > 1;
        }

        /// <summary>
        /// If the player is logged in to GameCenter and was the primary authenticator.
        /// </summary>
        /// <returns>Is Authenticated</returns>
        public bool IsAuthenticatedByGameCenter()
        {
            return IxlaRiaWrapper.Instance.IsAuthenticatedByGameCenter();
        }

        /// <summary>
        /// If the player is logged in to Google Play and was the primary authenticator.
        /// </summary>
        /// <returns>Is Authenticated</returns>
        public bool IsAuthenticatedByGooglePlay()
        {
            return IxlaRiaWrapper.Instance.IsAuthenticatedByGooglePlay();
        }

        /// <summary>
        /// Presence: AddCustomDefinition
        /// </summary>
        /// <param name="presence">Presence.</param>
        public void PresenceAddCustomDefinition(UserPresence presence)
        {
            IxlaRiaWrapper.Instance.PresenceAddCustomDefinition(presence);
        }

        /// <summary>
        /// Presence: GetPlayerCurrent
        /// </summary>
        /// <returns>The player current.</returns>
        public UserPresence PresenceGetPlayerCurrent()
        {
            return IxlaRiaWrapper.Instance.IxlaRiaUser.PlayerPresence;
        }

        /// <summary>
        /// Presence: SetPresence
        /// </summary>
        /// <param name="status">Status.</param>
        public void PresenceSetPlayerCurrent(string status)
        {
            // Only the status string is dispatched here; whether PresenceGetPlayerCurrent reflects
            // it depends on the command bound to PresenceBroadcastSignal.
            DispatchSignalWithValue<PresenceBroadcastSignal, string>(status);
        }

        /// <summary>
        /// Google Play Services: Login
        /// </summary>
        public void GooglePlaySignIn()
        {
            DispatchSignal<GoogleSignInSignal>();
        }

        /// <summary>
        /// Google Play Services: Logout
        /// </summary>
        public void GooglePlaySignOut()
        {
            DispatchSignal<GoogleSignOutSignal>();
        }

        /// <summary>
        /// Google Play Services: Unlock Achievement
        /// </summary>
        public void GooglePlayUnlockAchievement(string achievementId)
        {
            DispatchSignalWithValue<GoogleUnlockAchievementSignal, string>(achievementId);
        }

        /// <summary>
        /// Google Play Services: Increment Achievement
        /// </summary>
        public void GooglePlayIncrementAchievement(string achievementId, int incrementValue)
        {
            DispatchSignalWithValues<GoogleIncrementAchievementSignal, string, int>(achievementId, incrementValue);
        }

        /// <summary>
        /// Google Play Services: Show Achievements Menu
        /// </summary>
        public void GooglePlayShowAchievementsMenu()
        {
            DispatchSignal<GoogleShowAchievementsScreenSignal>();
        }

        /// <summary>
        /// Game Center: Begin channel login
        /// </summary>
        public void GameCenterStartLogin()
        {
            DispatchSignal<LoginToGameCenterSignal>();
        }
        
        public void GameCenterPersonaConflictRequestOrSomething()
        {
            DispatchSignal<IdentityPersonaReconcileConflictDueToGameCenterSignal>();
        }
    }
}
