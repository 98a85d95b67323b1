/*
 * Builds and keeps up the friends menu from the "Invitations" and "Friends" FriendsDatabase
 * objects found through CarrotDataCore. Show creates the menu lazily. It first collects persona
 * IDs whose display names have the default length. If there are any, LoadFriendsUI waits for a
 * name request before loading and filling the view. From then on, the subscribed signals add and
 * move entries through the same handlers used for the initial fill. Cheat methods fabricate
 * records with counter-based IDs to drive those paths.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace IxlaRia
{
    public class FriendsMenuController
    {
        /// <summary>
        /// Null until LoadFriendsUI assigns the loaded screen. Methods that check it return early
        /// while it is null, so friend signals that arrive before the menu exists change nothing.
        /// </summary>
        private FriendsMenuView View;
        /// <summary>
        /// True only between sending the display-name request and receiving its response. Show
        /// reads it so that calls made in the meantime do not start a second request.
        /// </summary>
        private bool displayNamesRequestPending;

        /// <summary>
        /// Cached database lookups. They are refreshed whenever CarrotDataCore exists, and keep
        /// their previous values when it does not.
        /// </summary>
        private FriendsDatabase FriendsDatabase;
        private FriendsDatabase InvitationsDatabase;

        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        [Inject]
        public IxlaRiaUser IxlaRiaUser { get; set; }

        [Inject]
        public IxlaRiaTelemetryModel IxlaRiaTelemetryModel { get; set; }

        [Inject]
        public FriendRemoveSignal FriendRemoveSignal { get; set; }

        [Inject]
        public FriendInviteReceivedSignal FriendInviteReceivedSignal { get; set; }

        [Inject]
        public FriendInviteAcceptedSignal FriendInviteAcceptedSignal { get; set; }

        [Inject]
        public FriendCameOnlineSignal FriendCameOnlineSignal { get; set; }

        [Inject]
        public FriendWentOfflineSignal FriendWentOfflineSignal { get; set; }

        [Inject]
        public FriendAddInvitationSignal FriendAddInvitationSignal { get; set; }

        [Inject]
        public FriendInviteAcceptedNotificationSignal FriendInviteAcceptedNotificationSignal { get; set; }

        [Inject]
        public FriendInviteDeclinedNotificationSignal FriendInviteDeclinedNotificationSignal { get; set; }

        [Inject]
        public ForceUpdateFriendsAndInvitations ForceUpdateFriendsAndInvitations { get; set; }

        [Inject]
        public OnUnreadMessageCountChangedNotificationSignal OnUnreadMessageCountChangedNotificationSignal { get; set; }

        [Inject]
        public ILocalizer Localizer { get; set; }

        public FriendsMenuController()
        { }

        /// <summary>
        /// Static, so every controller instance shares them. counter supplies cheat persona IDs
        /// "1", "2" and so on, and deleteCounter walks the same sequence. For example, after three
        /// cheat adds, the first CheatDeleteInvitation removes ID "1".
        /// </summary>
        static int counter = 0;
        static int deleteCounter = 0;

        /// <summary>
        /// Telemetry is set right away, even when the menu itself is loaded only after the
        /// asynchronous display-name response.
        /// </summary>
        public void CreateFriendsMenu()
        {
            GetUpdatedDisplayNamesForFriendsIfNotSet();
            IxlaRiaTelemetryModel.CurrentSocialFeature = TelemetrySocialFeature.FRIENDS_LIST;
        }

        private void GetUpdatedDisplayNamesForFriendsIfNotSet()
        {
            List<FriendRecord> allFriends = new List<FriendRecord>();
            // The HashSet keeps each persona ID once, even if it appears in both databases.
            HashSet<string> personaIds = new HashSet<string>();

            if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
            {
                InvitationsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Invitations");
                FriendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
            }
            if (InvitationsDatabase != null)
            {
                // Copies the invitation records into a new list, so the AddRange below does not
                // append friends into InvitationsDatabase.FriendRecords itself.
                allFriends = new List<FriendRecord>(InvitationsDatabase.FriendRecords);
            }
            
            if (FriendsDatabase != null)
            {
                allFriends.AddRange(FriendsDatabase.FriendRecords);
            }
      
            foreach (var friend in allFriends)
            {
                if (friend.DisplayName.Length == GlobalValues.LENGTH_OF_DISPLAY_NAME_SET_BY_NIMBLE_BY_DEFAULT)
                {
                    // if the display name has the default length, the Nimble default name got set for this player
                    // so now attempt to get the player display name again and set it
                    personaIds.Add(friend.PersonaId);
                }
            }

            // With no names to refresh, the UI loads immediately; otherwise loading waits for
            // OnFriendsInformationReceived.
            if (personaIds.Count == 0)
            {
                LoadFriendsUI();
            }
            else
            {
                displayNamesRequestPending = true;
                IxlaRiaWrapper.Instance.RequestPersonaForPersonaIds(personaIds, OnFriendsInformationReceived);
            }
        }

        /// <summary>
        /// Clears the pending flag first, then loads the UI in every case, so a failed request
        /// still shows the menu with the names unchanged.
        /// </summary>
        private void OnFriendsInformationReceived(Dictionary<string, NimbleBridge_NexusPersona> personaMap, NimbleBridge_Error error)
        {
            displayNamesRequestPending = false;
            if (error != null && !error.IsNull())
            {
                IxlaRiaLog.LogError("=> Unable to fetch display names from Nimble: " + error.GetReason() + ". Will continue showing gibberish for players :(");
                LoadFriendsUI();
                return;
            }

            foreach (KeyValuePair<string, NimbleBridge_NexusPersona> pair in personaMap)
            {
                // Invitations are checked first, so a persona ID present in both databases only
                // has its invitation record renamed.
                if (InvitationsDatabase != null && InvitationsDatabase.GetRecordForPersonaId(pair.Key) != null)
                {
                    InvitationsDatabase.GetRecordForPersonaId(pair.Key).DisplayName = pair.Value.displayName;
                }
                else if (FriendsDatabase != null && FriendsDatabase.GetRecordForPersonaId(pair.Key) != null)
                {
                    FriendsDatabase.GetRecordForPersonaId(pair.Key).DisplayName = pair.Value.displayName;
                }
            }

            LoadFriendsUI();
        }

        /// <summary>
        /// Subscribes to the friend signals before filling the view, then fills invitations and
        /// then friends inside one BeginBulkChange/EndBulkChange pair.
        /// </summary>
        private void LoadFriendsUI()
        {
            View = ScreenLoader.LoadScreenView<FriendsMenuView>(GlobalValues.FRIENDS_MENU_PREFAB_PATH);

            if (View != null)
            {
                View.SetLocalizer(Localizer);
            }

            AddViewUpdateListeners();
            View.BeginBulkChange();
            PopulateInvitationsFromDatabase();
            PopulateFriendsFromDatabase();
            View.EndBulkChange();
        }
        
        /// <summary>
        /// Looks the database up again when CarrotDataCore exists. It then routes each record
        /// through AddInvitation, the same method the FriendAddInvitationSignal listener uses.
        /// </summary>
        private void PopulateInvitationsFromDatabase()
        {
            if (View == null)
            {
                return;
            }
            if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
            {
                InvitationsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Invitations");
            }
            
            if (InvitationsDatabase != null)
            {
                List<FriendRecord> List = InvitationsDatabase.FriendRecords;
                for (int i = 0; i < List.Count; i++)
                {
                    AddInvitation((List[i]));
                }
            }

        }

        /// <summary>
        /// Sends each friend through FriendCameOnline or FriendWentOffline according to
        /// PresenceStatus.IsOnline. These are the same handlers the presence signals use, so the
        /// initial fill and later updates build entries the same way.
        /// </summary>
        private void PopulateFriendsFromDatabase()
        {
            if (View == null)
            {
                return;
            }

            if (SingletonMonoBehaviour<CarrotDataCore>.Exists)
            {
                FriendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
            }

            if (FriendsDatabase != null)
            {
                List<FriendRecord> List = FriendsDatabase.FriendRecords;
                for (int i = 0; i < List.Count; i++)
                {
                    if (!List[i].PresenceStatus.IsOnline)
                    {
                        FriendWentOffline(List[i]);
                    }
                    else
                    {
                        FriendCameOnline(List[i]);
                    }
                }
            }
        }

        public void Show()
        {
            // Creates the menu only when none exists and no name request is outstanding. If a
            // request goes out, View is still null here, so the activation block below is skipped
            // until a later call.
            if (View == null && !displayNamesRequestPending)
            {
                CreateFriendsMenu();
            }

            if (View != null)
            {
                View.gameObject.SetActive(true);
                View.SetCoppaStatus(IxlaRiaUser.IsCoppaCompliant);
                View.SetFriendsStatus();
            }
        }

        public void Hide()
        {
            if (View != null)
            {
                View.gameObject.SetActive(false);
            }
        }

        public void ToggleVisibility()
        {
            // Hides only an existing, active view; otherwise Show runs, which may build the menu.
            if (View != null && View.gameObject.activeSelf) { Hide(); }
            else { Show(); }
        }

        public void AddInvitation(FriendRecord entryData)
        {
            if (View == null)
            {
                return;
            }

            // Entries are instantiated under the view's invitation parent, and Setup runs only
            // when the load returned an entry.
            FriendInvitationEntryView entryView = ScreenLoader.LoadView<FriendInvitationEntryView>(GlobalValues.INVITATION_ENTRY_PREFAB, View.GetInvitationViewParent());
            if (entryView != null)
            {
                entryView.Setup(entryData);
            }

            View.AddInvitation(entryData, entryView);
        }

        /// <summary>
        /// Accepted and declined notifications both just drop the invitation row for that persona
        /// ID.
        /// </summary>
        private void InviteAccepted(string personaId)
        {
            View.RemoveInvitation(personaId);
        }

        private void InviteDeclined(string personaId)
        {
            View.RemoveInvitation(personaId);
        }

        private void FriendCameOnline(FriendRecord entryData)
        {
            if (View == null)
            {
                return;
            }

            // Removing the offline row first keeps a friend in one list at a time. A friend
            // already listed online keeps its entry and only has its buttons refreshed; otherwise
            // a new entry is loaded. For example, an offline friend coming online loses the
            // offline row and gains a fresh online one.
            View.RemoveOfflineFriend(entryData.PersonaId);
            FriendEntryView entryView = View.GetOnlineFriendView(entryData.PersonaId);
            if (entryView == null)
            {
                entryView = ScreenLoader.LoadView<FriendEntryView>(GlobalValues.FRIEND_ENTRY_PREFAB, View.GetOnlineListViewParent());
                SetupFriendEntryView(entryData, entryView);
                View.AddOnlineFriend(entryData, entryView);
            }
            else
            {
                UpdateFriendsEntryViewButtonStatus(entryData, entryView);
                View.EntriesUpdated();
            }
        }

        private void FriendWentOffline(FriendRecord entryData)
        {
            if (View == null)
            {
                return;
            }

            // Mirrors FriendCameOnline with the online and offline lists swapped.
            View.RemoveOnlineFriend(entryData.PersonaId);
            FriendEntryView entryView = View.GetOfflineFriendView(entryData.PersonaId);
            if (entryView == null)
            {
                entryView = ScreenLoader.LoadView<FriendEntryView>(GlobalValues.FRIEND_ENTRY_PREFAB, View.GetOfflineListViewParent());
                SetupFriendEntryView(entryData, entryView);
                View.AddOfflineFriend(entryData, entryView);
            }
            else
            {
                UpdateFriendsEntryViewButtonStatus(entryData, entryView);
                View.EntriesUpdated();
            }
        }

        /// <summary>
        /// Does nothing for a null entry view; otherwise it fills the entry from the record and
        /// sets its buttons.
        /// </summary>
        private void SetupFriendEntryView(FriendRecord entryData, FriendEntryView entryView)
        {
            if (entryView != null)
            {
                entryView.Setup(entryData);
                UpdateFriendsEntryViewButtonStatus(entryData, entryView);
            }
        }

        /// <summary>
        /// Removes the persona from both the online and offline lists without checking which one
        /// holds it.
        /// </summary>
        private void OnFriendRemove(FriendRecord friend)
        {
            View.RemoveOnlineFriend(friend.PersonaId);
            View.RemoveOfflineFriend(friend.PersonaId);
        }

        private void OnUnreadMessageCountChanged()
        {
            if (View != null)
            {
                View.EntriesUpdated();
            }
        }

        /// <summary>
        /// The default chat state depends on anonymity: an anonymous friend gets ChatNotAvailable,
        /// any other friend gets ChatOnPlatform. When both the local user and the friend are COPPA
        /// compliant, presence decides ChatOnline or ChatOffline instead. For example, an
        /// anonymous, compliant, offline friend of a compliant user shows ChatOffline. The
        /// challenge button follows PresenceStatus.Challengeable.
        /// </summary>
        private void UpdateFriendsEntryViewButtonStatus(FriendRecord entryData, FriendEntryView entryView)
        {
            FriendEntryView.ChatInterfaceState chatInterfaceState = entryData.IsAnonymousFriend ? FriendEntryView.ChatInterfaceState.ChatNotAvailable: FriendEntryView.ChatInterfaceState.ChatOnPlatform;

            if (IxlaRiaUser.IsCoppaCompliant && entryData.IsCoppaCompliant)
            {
                chatInterfaceState = entryData.PresenceStatus.IsOnline ? FriendEntryView.ChatInterfaceState.ChatOnline : FriendEntryView.ChatInterfaceState.ChatOffline;
            }
            entryView.SetChatInterfaceState(chatInterfaceState);

            entryView.UpdateChallengeButton(entryData.PresenceStatus.Challengeable);
        }

        /// <summary>
        /// Eight subscriptions made with method groups, so RemoveViewUpdateListeners can detach the
        /// same handlers. FriendInviteReceivedSignal and FriendInviteAcceptedSignal are only
        /// dispatched by this class, never listened to.
        /// </summary>
        private void AddViewUpdateListeners()
        {
            FriendRemoveSignal.AddListener(OnFriendRemove);
            FriendCameOnlineSignal.AddListener(FriendCameOnline);
            FriendWentOfflineSignal.AddListener(FriendWentOffline);
            FriendAddInvitationSignal.AddListener(AddInvitation);
            FriendInviteAcceptedNotificationSignal.AddListener(InviteAccepted);
            FriendInviteDeclinedNotificationSignal.AddListener(InviteDeclined);
            ForceUpdateFriendsAndInvitations.AddListener(CheatForceUpdateFriendsAndInvitations);
            OnUnreadMessageCountChangedNotificationSignal.AddListener(OnUnreadMessageCountChanged);
        }

        /// <summary>
        /// Each signal is null-checked because the finalizer can run on an instance whose injected
        /// properties were never set.
        /// </summary>
        private void RemoveViewUpdateListeners()
        {
            if (FriendRemoveSignal != null) { FriendRemoveSignal.RemoveListener(OnFriendRemove); }
            if (FriendCameOnlineSignal != null) { FriendCameOnlineSignal.RemoveListener(FriendCameOnline); }
            if (FriendWentOfflineSignal != null) { FriendWentOfflineSignal.RemoveListener(FriendWentOffline); }
            if (FriendAddInvitationSignal != null) { FriendAddInvitationSignal.RemoveListener(AddInvitation); }
            if (FriendInviteAcceptedNotificationSignal != null) { FriendInviteAcceptedNotificationSignal.RemoveListener(InviteAccepted); }
            if (FriendInviteDeclinedNotificationSignal != null) { FriendInviteDeclinedNotificationSignal.RemoveListener(InviteDeclined); }
            if (ForceUpdateFriendsAndInvitations != null) { ForceUpdateFriendsAndInvitations.RemoveListener(CheatForceUpdateFriendsAndInvitations); }
            if (OnUnreadMessageCountChangedNotificationSignal != null) { OnUnreadMessageCountChangedNotificationSignal.RemoveListener(OnUnreadMessageCountChanged); }
        }

        ~FriendsMenuController()
        {
            RemoveViewUpdateListeners();
        }

        /// <summary>
        /// Reaches the menu only through FriendInviteReceivedSignal, a signal this class does not
        /// listen to itself.
        /// </summary>
        public void CheatAddInvitation()
        {
            counter++;
            FriendInviteReceivedSignal.Dispatch(new FriendRecord(counter.ToString(), GetFakeName()));
        }

        /// <summary>
        /// Dispatches FriendInviteAcceptedSignal and also adds the record to the online list
        /// directly.
        /// </summary>
        public void CheatAddGameFriend()
        {
            counter++;
            var record = new FriendRecord(counter.ToString(), GetFakeName());
            FriendInviteAcceptedSignal.Dispatch(record);
            FriendCameOnline(record);
        }

        /// <summary>
        /// Follows the same online path, but the record is marked with SetNonAnonymousFriend and no
        /// accepted signal is dispatched.
        /// </summary>
        public void CheatAddFbFriend()
        {
            counter++;
            var record = new FriendRecord(counter.ToString(), GetFakeName());
            record.SetNonAnonymousFriend();
            FriendCameOnline(record);
        }

        public void CheatAddGameFriendOffline()
        {
            counter++;
            var record = new FriendRecord(counter.ToString(), GetFakeName());
            FriendWentOffline(record);
        }

        public void CheatAddFbFriendOffline()
        {
            counter++;
            var record = new FriendRecord(counter.ToString(), GetFakeName());
            record.SetNonAnonymousFriend();
            FriendWentOffline(record);
        }

        private string GetFakeName()
        {
            // Takes the last five digits of the current tick count, so ticks ending in 12345 give
            // "name12345". Those digits repeat every 100000 ticks, so names can collide; only the
            // counter-based IDs tell records apart.
            string name = DateTime.Now.Ticks.ToString();
            return "name" + name.Substring(name.Length - 5, 5);
        }

        /// <summary>
        /// Removes the next ID in sequence from the invitation, online and offline lists, whichever
        /// one holds it.
        /// </summary>
        public void CheatDeleteInvitation()
        {
            deleteCounter++;
            View.RemoveInvitation(deleteCounter.ToString());
            View.RemoveOnlineFriend(deleteCounter.ToString());
            View.RemoveOfflineFriend(deleteCounter.ToString());

        }

        /// <summary>
        /// Clears the view and refills friends, then invitations, from the databases, without the
        /// bulk-change pair LoadFriendsUI uses. Does nothing while no view exists.
        /// </summary>
        public void CheatForceUpdateFriendsAndInvitations()
        {
            // clear everything first
            if (View == null)
            {
                return;
            }
            View.Clear();
            
            PopulateFriendsFromDatabase();
            PopulateInvitationsFromDatabase();


        }
    }
}
