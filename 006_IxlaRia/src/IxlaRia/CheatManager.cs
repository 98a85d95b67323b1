/*
 * Builds a debug cheat menu inside the Carrot cheat manager and links each entry to a handler that
 * fakes social, chat, presence, challenge, identity and inbox events. Setup must run after
 * injection: it stores the interface and starts a coroutine that waits for the cheat manager
 * singleton, then registers every group and command. Each handler receives the string given at
 * registration; most ignore it, while the COPPA and fake-friend-count handlers parse it. Handlers
 * either dispatch signals through the stored interface, call cheat helpers on the injected
 * wrapper, or start short delayed coroutines through the routine runner. The fake chat handlers
 * share a rotating counter that picks one of three canned messages per call.
 */
using System;
using Carrot;
using UnityEngine;
using NimbleMessaging.Chat;
using System.Collections;
using System.Collections.Generic;


namespace IxlaRia
{
    /// <summary>
    /// A plain class rather than a MonoBehaviour, so coroutines run through the injected
    /// IRoutineRunner and menu teardown happens only when its owner calls OnDestroy.
    /// </summary>
    public class CheatManager
    {
        /// <summary>
        /// Set only by Setup. Every signal dispatch and the menu coroutine's COPPA check read it,
        /// so Setup has to run before any menu command can fire.
        /// </summary>
        private IxlaRiaInterface IxlaRiaInterface;
        /// <summary>
        /// The injected properties must be filled before Setup, because Setup uses CoroutineRunner
        /// at once and the handlers use the others.
        /// </summary>
        [Inject] public NimbleMessagingService MessagingService { get; set; }
        [Inject] public NimbleService_ChatService ChatService { get; set; }
        [Inject] public IRoutineRunner CoroutineRunner { get; set; }
        [Inject] public ChallengeManager ChallengeManager { get; set; }
        [Inject] public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        [Inject] public NimbleService_ChallengeService ChallengeService { get; set; }

        public void Setup(IxlaRiaInterface ixlaRiaI)
        {
            // The interface is stored before the coroutine starts. If the cheat manager already
            // exists, the coroutine runs through to the COPPA check within this same call and
            // reads this field there.
            IxlaRiaInterface = ixlaRiaI;
            // The coroutine is fire-and-forget. Setup returns before any menu entry exists
            // whenever the cheat manager singleton has not been created yet.
            CoroutineRunner.StartCoroutine(SubscribeCheats());
        }

        public void OnDestroy()
        {
            UnsubscribeCheats();
        }

        /// <summary>
        /// Builds the whole menu tree under "IxlaRiaTestMain". Each OpenPath call reuses or creates
        /// a group, and the second argument picks the submenu.
        /// </summary>
        System.Collections.IEnumerator SubscribeCheats()
        {
            // wait for CarrotCheat to exist, because we're going to add to existing groups / create our own inside existing groups.
            while (SingletonMonoBehaviour<CarrotCheatManager>.Exists == false)
            {
                // Yields one frame per check, so the wait costs nothing beyond a poll each frame
                // until the singleton appears.
                yield return null;
            }

            // Runs only after the wait, so the automatic COPPA flag is set at the same time the
            // menu is built, not when Setup is called.
            if (IxlaRiaInterface.ShouldSetUserCoppaCompliantAutomatically)
            {
                IxlaRiaUser.StaticIsCoppaCompliant = true;
            }

            // The loop ended because Exists was true in this same frame, so this block runs
            // whenever the coroutine gets this far.
            if (SingletonMonoBehaviour<CarrotCheatManager>.Exists == true)
            {
                CarrotCheatManager cheatManager = SingletonMonoBehaviour<CarrotCheatManager>.Instance;
                // OpenPath takes the root name and a group name. The group name is passed with its
                // leading space as it stands, and the returned group receives the commands added
                // below.
                CheatCommandGroup group = cheatManager.OpenPath("IxlaRiaTestMain", " Connection");

                group.Add(CheatCommand.Create("Connect Notifications & Presence", CommandConnectToFriendsNotificationTest, String.Empty));
                group.Add(CheatCommand.Create("Network Test", CommandCheckNetworkTest, String.Empty));
                // OpenPath on a group returns a nested group, so the two crash-testing commands
                // sit one level below Connection.
                var crashGroup = group.OpenPath("HockeyApp");
                crashGroup.Add(CheatCommand.Create("Crash Game", CommandCrashGame, String.Empty));
                crashGroup.Add(CheatCommand.Create("Create Exception", CommandDoException, String.Empty));

                // The variable is reused for each top-level group. Commands already added stay
                // with the group they were added to.
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Persona");

                group.Add(CheatCommand.Create("Name Entry", CommandStartNameEntryTest, String.Empty));
                group.Add(CheatCommand.Create("Simple Persona", CommandStartPersonaTest, String.Empty));
                group.Add(CheatCommand.Create("Display Cached Persona", CommandDisplayCachedPersonaTest, String.Empty));

                {
                    CheatCommandGroup subGroup = group.OpenPath("Coppa");
                    // The third argument reaches CommandSetCoppa as data. Only the exact string
                    // "True" turns the flag on, so "Set False" works because "False" fails that
                    // comparison.
                    subGroup.Add(CheatCommand.Create("Set True", CommandSetCoppa, "True"));
                    subGroup.Add(CheatCommand.Create("Set False", CommandSetCoppa, "False"));
                }

                group = cheatManager.OpenPath("IxlaRiaTestMain", "Friends");
                group.Add(CheatCommand.Create("Fetch Friends", CommandFetchFriendsPresenceTest, String.Empty));

                {
                    CheatCommandGroup subGroup = group.OpenPath("Screens");
                    subGroup.Add(CheatCommand.Create("Show Add Friends", CommandShowAddFriends, String.Empty));
                    subGroup.Add(CheatCommand.Create("Show Friends", CommandShowFriends, String.Empty));
                }

                {
                    CheatCommandGroup subGroup = group.OpenPath("Invites");
                    subGroup.Add(CheatCommand.Create("Fetch Invites", CommandFetchInvites, String.Empty));
                    subGroup.Add(CheatCommand.Create("Show Invites", CommandShowInvites, String.Empty));
                    subGroup.Add(CheatCommand.Create("Entry Invitation Add", CommandFriendEntryInvitationAdd, String.Empty));
                    subGroup.Add(CheatCommand.Create("Entry Invitation Remove", CommandFriendEntryInvitationRemove, String.Empty));
                }

                {
                    CheatCommandGroup subGroup = group.OpenPath("Fake Friends");
                    // The string count is parsed by CommandCreateFakeFriends. The 50, 100, 150 and
                    // 200 entries below reuse the same handler with other counts.
                    subGroup.Add(CheatCommand.Create("Create Fake Friends", CommandCreateFakeFriends, "10"));
                    subGroup.Add(CheatCommand.Create("Create UnderAge Friends", CommandCreateUnderAgeFriends, String.Empty));
                    subGroup.Add(CheatCommand.Create("Create Facebook Friends", CommandCreateFacebookFriends, String.Empty));
                    subGroup.Add(CheatCommand.Create("Add Online", CommandFriendEntryOnlineAdd, String.Empty));
                    subGroup.Add(CheatCommand.Create("Add Online FB", CommandFriendEntryOnlineAddFb, String.Empty));
                    subGroup.Add(CheatCommand.Create("Add Offline", CommandFriendEntryOfflineAdd, String.Empty));
                    subGroup.Add(CheatCommand.Create("Add Offline FB", CommandFriendEntryOfflineAddFb, String.Empty));
                    subGroup.Add(CheatCommand.Create("Create 50 Fake Friends", CommandCreateFakeFriends, "50"));
                    subGroup.Add(CheatCommand.Create("Create 100 Fake Friends", CommandCreateFakeFriends, "100"));
                    subGroup.Add(CheatCommand.Create("Create 150 Fake Friends", CommandCreateFakeFriends, "150"));
                    subGroup.Add(CheatCommand.Create("Create 200 Fake Friends", CommandCreateFakeFriends, "200"));
                    subGroup.Add(CheatCommand.Create("Add Invalid Name Friend", CommandCreateInvalidNameFriend, String.Empty));
                }

                group = cheatManager.OpenPath("IxlaRiaTestMain", "Presence");
                group.Add(CheatCommand.Create("Reconnect Presence", CommandReconnectToPresenceService, String.Empty));
                // The same handler backs "Fetch Friends" in the Friends group, so both entries
                // start the same delayed fetch.
                group.Add(CheatCommand.Create("Fetch Friends With Presence", CommandFetchFriendsPresenceTest, String.Empty));
                group.Add(CheatCommand.Create("Broadcast Online", 		CommandBroadcastStatusOnline, String.Empty));
                group.Add(CheatCommand.Create("Broadcast Offline", 		CommandBroadcastStatusOffline, String.Empty));
                group.Add(CheatCommand.Create("Broadcast Busy", 		CommandBroadcastStatusBusy, String.Empty));
                group.Add(CheatCommand.Create("Fake Heroes Metadata", 		CommandFakeHeroesMetadata, String.Empty));

                {
                    CheatCommandGroup subGroup = group.OpenPath("Friend Hacks");
                    // These target the friend named by CreateFakeFriendName(1), the same name the
                    // fake chat messages use for their first sender.
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Online", 	PresenceSetOpponentOnline, String.Empty));
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Busy", 		PresenceSetOpponentBusy, String.Empty));
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Offline", PresenceSetOpponentOffline, String.Empty));
                    subGroup.Add(CheatCommand.Create("Set UnderAge Friend 1 Online", PresenceSetUnderAgeOpponentOnline, String.Empty));
                    subGroup.Add(CheatCommand.Create("Set UnderAge Friend 1 Offline", PresenceSetUnderAgeOpponentOffline, String.Empty));
                }

                group = cheatManager.OpenPath("IxlaRiaTestMain", "Social");
                group.Add(CheatCommand.Create("Show Social Button", ShowSocialButtonTest, String.Empty));
                group.Add(CheatCommand.Create("Hide Social Button", HideSocialButtonTest, String.Empty));
                group.Add(CheatCommand.Create("Fake Logout from Facebook", LogoutFromFacebookTest, String.Empty));
                group.Add(CheatCommand.Create("Google Login", GoogleSignInTest, String.Empty));
                group.Add(CheatCommand.Create("Google Logout", GoogleSignOutTest, String.Empty));

                group = cheatManager.OpenPath("IxlaRiaTestMain", "Facebook");
                group.Add(CheatCommand.Create("Login", CommandFBLoginTest, String.Empty));
                group.Add(CheatCommand.Create("Logout", CommandFBLogoutTest, String.Empty));

                // Accept and Decline dispatch signals carrying ChallengeCallback as the completion
                // action.
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Challenge");
                group.Add(CheatCommand.Create("Decline", ChallengeDecline, String.Empty));
                group.Add(CheatCommand.Create("Accept", ChallengeAccept, String.Empty));

                var statusGroup = group.OpenPath("Opponent Status");
                statusGroup.Add(CheatCommand.Create("Set Opponent Online",  ChallengeSetOpponentOnline, String.Empty));
                statusGroup.Add(CheatCommand.Create("Set Opponent Offline",  ChallengeSetOpponentOffline, String.Empty));

                // These entries inject fabricated challenge events or local state instead of
                // talking to a real opponent.
                var fakeResponses = group.OpenPath("Faked Responses");
                fakeResponses.Add(CheatCommand.Create("Show Fake Screen", ChallengeShowScreenFaked, String.Empty));
                fakeResponses.Add(CheatCommand.Create("Invite Fake User", ChallengeInvite, String.Empty));
                fakeResponses.Add(CheatCommand.Create("Invite Invalid User", ChallengeInviteInvalid, String.Empty));
                fakeResponses.Add(CheatCommand.Create("Receive Fake Invite", ChallengeInviteFakeReceive, String.Empty));
                fakeResponses.Add(CheatCommand.Create("Receive Bad Invite", ChallengeInviteBadReceive, String.Empty));
                fakeResponses.Add(CheatCommand.Create("Receive Fake Decline", ChallengeDeclineFakeReceive, String.Empty));
                fakeResponses.Add(CheatCommand.Create("Receive Fake Accept", ChallengeAcceptFakeReceive, String.Empty));
                fakeResponses.Add(CheatCommand.Create("Receive Fake AutoDecline", ChallengeAcceptFakeAutoDecline, String.Empty));
                fakeResponses.Add(CheatCommand.Create("Set Fake Local Meta", ChallengeFakeLocalMeta, String.Empty));

                group = cheatManager.OpenPath("IxlaRiaTestMain", "Chat");
                group.Add(CheatCommand.Create("Fake From Friend", ReceiveFakeFriendMessage, String.Empty));

                // Connect and Disconnect call the injected messaging service directly instead of
                // going through a signal.
                group.Add(CheatCommand.Create("Connect", CommandConnectToMessagingService, String.Empty));
                group.Add(CheatCommand.Create("Disconnect", CommandDisconnectFromMessagingService, String.Empty));

                {
                    CheatCommandGroup subGroup = group.OpenPath("Toasts");
                    subGroup.Add(CheatCommand.Create("Test Chat", CommandToasterTestBob3, String.Empty));
                    subGroup.Add(CheatCommand.Create("Test System", CommandToasterSystemTest, String.Empty));
                }

                {
                    CheatCommandGroup subGroup = group.OpenPath("Fake Messages");
                    // ReceiveMessage and ReceiveSystem advance the shared counter, so alternating
                    // between them keeps cycling through the three slots.
                    subGroup.Add(CheatCommand.Create("ReceiveMessage", ReceiveMessage, String.Empty));
                    subGroup.Add(CheatCommand.Create("ReceiveSystem", ReceiveSystemMessage, String.Empty));

                    subGroup.Add(CheatCommand.Create("send dir bob1", CommandTestSendMessageDirectBob1, String.Empty));
                    subGroup.Add(CheatCommand.Create("send dir bob2", CommandTestSendMessageDirectBob2, String.Empty));
                    subGroup.Add(CheatCommand.Create("send dir bob3", CommandTestSendMessageDirectBob3, String.Empty));
                    subGroup.Add(CheatCommand.Create("send signal test", CommandTestSentSignal, String.Empty));
                }
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Identity");
                group.Add(CheatCommand.Create("Fake Persona Conflict", FakePersonaConflict, String.Empty));
                group.Add(CheatCommand.Create("Show Connection View", ShowIdentitySettingsScreen, String.Empty));
                group.Add(CheatCommand.Create("Trigger Identity Reconciliation screen", ShowIdentityReconciliationScreen, String.Empty));

                group = cheatManager.OpenPath("IxlaRiaTestmain", "Inbox");
                group.Add(CheatCommand.Create("Fetch Messages", CommandFetchInboxMessages, String.Empty));
                group.Add(CheatCommand.Create("List Messages", CommandListInboxMessages, String.Empty));
                group.Add(CheatCommand.Create("Show Messages Json", CommandListInboxMessagesJson, String.Empty));

                {
                    CheatCommandGroup subGroup = group.OpenPath("Remove");
                    subGroup.Add(CheatCommand.Create("Remove 1st", CommandRemoveFirstInboxMessage, String.Empty));
                    subGroup.Add(CheatCommand.Create("Clear Messages", CommandClearAllInboxMessages, String.Empty));
                }
                {
                    CheatCommandGroup subGroup = group.OpenPath("Create Fake");
                    subGroup.Add(CheatCommand.Create("PlainText", CommandCreateInboxPlainText, String.Empty));
                    subGroup.Add(CheatCommand.Create("Open URL", CommandCreateInboxURL, String.Empty));
                    subGroup.Add(CheatCommand.Create("Deeplink", CommandCreateInboxDeeplink, String.Empty));
                }
                {
                    CheatCommandGroup subGroup = group.OpenPath("Advanced");
                    subGroup.Add(CheatCommand.Create("Claim Msg 0", CommandInboxClaimMessage, "0"));
                    subGroup.Add(CheatCommand.Create("Claim Msg 1", CommandInboxClaimMessage, "1"));
                }

                group.Add(CheatCommand.Create("Show Inbox View", CommandShowInboxView, String.Empty));
            }

            // Last step of the coroutine. After this short wait it finishes without doing anything
            // more.
            yield return new WaitForSeconds(0.01f);
        }

        private void UnsubscribeCheats()
        {
            // The guard covers shutdown order, where the cheat manager singleton may already be
            // destroyed when this object is torn down.
            if (SingletonMonoBehaviour<CarrotCheatManager>.Exists == true)
            {
                // Removes every group registered under "IxlaRiaTestMain". Does nothing if the
                // cheat manager is already gone.
                SingletonMonoBehaviour<CarrotCheatManager>.Instance.RemoveAll("IxlaRiaTestMain");
            }
        }

        private void CommandTestSentSignal(string data)
        {
            // Builds a direct-message record with id "123", the current Unix time in seconds and a
            // false flag, then dispatches it as a sent-message event.
            ChatEventRecord chatRecord = ChatEventRecord.CreateDirectMsg("123", "Hey! Whats up", TimeHelper.GetUtcNowUnixTimeInSeconds(), false);
            IxlaRiaInterface.DispatchSignalWithValue<OnSentDirectChatMessageSignal, ChatEventRecord>(chatRecord);    
        }

        private void CommandToasterTestBob3(string data)
        {
            ChatEventRecord chatRecord = ChatEventRecord.CreateDirectMsg("123", "Hey! Whats up", TimeHelper.GetUtcNowUnixTimeInSeconds(), false);
            FriendRecord fr = new FriendRecord("123", "Terry");
            // The toaster signal takes the chat record together with a friend record whose id
            // matches the record's "123".
            IxlaRiaInterface.DispatchSignalWithValues<ToasterShowSignal, ChatEventRecord, FriendRecord>(chatRecord, fr);
        }

        private void CommandToasterSystemTest(string data)
        {
            // Uses a system-internal record instead of a direct message, with a long body, paired
            // with the same friend record as the chat toast test.
            ChatEventRecord chatRecord = ChatEventRecord.CreateIncomingSystemInternalMsg("123", "System has ALL the things!  So many things!  Wow, do we have anything going on right now?  I am thinking about heading out to have a sandwich.  Do you want a green monkey?", TimeHelper.GetUtcNowUnixTimeInSeconds());
            FriendRecord fr = new FriendRecord("123", "Terry");
            IxlaRiaInterface.DispatchSignalWithValues<ToasterShowSignal, ChatEventRecord, FriendRecord>(chatRecord, fr);
        }

        private void CommandConnectToMessagingService(string data)
        {
            MessagingService.Connect();
        }

        private void CommandDisconnectFromMessagingService(string data)
        {
            MessagingService.Disconnect();
        }

        /// <summary>
        /// Persona ids passed to ChatService.SendMessage. The log lines join name and id with no
        /// separator, so bob1 logs "SendChat to bob11000000000001".
        /// </summary>
        private const string bob1 = "1000000000001";
        private const string bob2 = "1000000000002";
        private const string bob3 = "1000000000003";

        private void CommandTestSendMessageDirectBob1(string data)
        {
            IxlaRiaLog.Log("SendChat to bob1" + bob1);
            ChatService.SendMessage(bob1, "HEY BOB1: DIRECT MESSAGE");
        }

        private void CommandTestSendMessageDirectBob2(string data)
        {
            IxlaRiaLog.Log("SendChat to bob2" + bob2);
            ChatService.SendMessage(bob2, "HEY BOB2: DIRECT MESSAGE");
        }

        private void CommandTestSendMessageDirectBob3(string data)
        {
            IxlaRiaLog.Log("SendChat to bob3" + bob3);
            ChatService.SendMessage(bob3, "HEY BOB3: DIRECT MESSAGE");
        }

        private void ShowSocialButtonTest(string data)
        {
            // The social-button signals carry no payload. Whatever listens decides what showing or
            // hiding means.
            IxlaRiaInterface.DispatchSignal<ShowSocialButtonSignal>();
        }

        private void HideSocialButtonTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<HideSocialButtonSignal>();
        }

        private void LogoutFromFacebookTest(string data)
        {
            // Dispatches the success signal directly without any real logout, so listeners react
            // as if a logout had completed.
            IxlaRiaInterface.DispatchSignal<LogoutFromFacebookSignalSuccessful>();
        }

        private void GoogleSignInTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<GoogleSignInSignal>();
        }

        private void GoogleSignOutTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<GoogleSignOutSignal>();
        }

        /// <summary>
        /// Waits one second before asking the wrapper to reconnect, so the menu command returns at
        /// once and the reconnect happens later.
        /// </summary>
        private IEnumerator StandaloneReconnectToPresenceServiceTestScript()
        {
            yield return new WaitForSeconds(1.0f);

            IxlaRiaLog.Log("=> Connect to Presence Service ");
            IxlaRiaWrapper.Cheat_ReconnectToNimblePresenceService();
        }

        /// <summary>
        /// Logs a banner, waits one second, then connects and registers the callback that logs each
        /// notification.
        /// </summary>
        private IEnumerator StandaloneConnectToFriendsNotificationServiceTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("NimbleTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            yield return new WaitForSeconds(1.0f);

            IxlaRiaLog.Log("=> Connect to and set callback for the Friends Notification Service in IxlaRiaTestMain");
            // Registers HandleFriendsNotificationCallback, so incoming notifications are logged
            // through IxlaRiaLog.
            IxlaRiaWrapper.Cheat_ConnectToFriendsNotificationService(HandleFriendsNotificationCallback);
        }

        private void CommandReconnectToPresenceService(string data)
        {
            // Runs the delayed script on the injected runner because this class cannot start
            // coroutines itself.
            CoroutineRunner.StartCoroutine(StandaloneReconnectToPresenceServiceTestScript());
        }

        private void CommandConnectToFriendsNotificationTest(string data)
        {
            CoroutineRunner.StartCoroutine(StandaloneConnectToFriendsNotificationServiceTestScript());
        }

        private void CommandCheckNetworkTest(string data)
        {
            // The response object carries both callbacks with the signal. CheckNetworkAvailable
            // only logs, while CheckNetworkNotAvailable also asks for the no-network screen.
            var res = new CheckNetworkConnectivityResponse() { 
                NetworkConnectedAction = CheckNetworkAvailable, 
                NetworkNotConnectedAction = CheckNetworkNotAvailable,
            };
            IxlaRiaInterface.DispatchSignalWithValue<CheckNetworkConnectivitySignal, CheckNetworkConnectivityResponse>( res );
        }

        private void CheckNetworkAvailable()
        {
            Debug.Log("### Network Available.\n");
        }

        private void CheckNetworkNotAvailable()
        {
            Debug.Log("### Network Not Available.\n");
            // Besides logging, this dispatches the screen signal, so a failed check shows the same
            // screen the app uses for lost connectivity.
            IxlaRiaInterface.DispatchSignal<ShowNetworkNotAvailableScreenSignal>();
        }

        private void CommandStartNameEntryTest(string data)
        {
            CoroutineRunner.StartCoroutine(StandaloneNameEntryTestScript());
        }

        private void CommandStartPersonaTest(string data)
        {
            CoroutineRunner.StartCoroutine(SimpleNimblePersonaTestScript());
        }

        private void CommandDisplayCachedPersonaTest(string data)
        {
            CoroutineRunner.StartCoroutine(SimpleNimbleDisplayCachedPersonaTestScript());
        }

        private void CommandSetCoppa(string data)
        {
            // The comparison is exact and case-sensitive: "True" sets the flag, while "true",
            // "False" or an empty string all clear it.
            IxlaRiaUser.StaticIsCoppaCompliant = ( data == "True" );
        }

        private void CommandFetchInvites(string data)
        {
            IxlaRiaWrapper.Cheat_FetchInvitations();
        }

        private void CommandShowInvites(string data)
        {
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        private void CommandFetchFriendsPresenceTest(string data)
        {
            CoroutineRunner.StartCoroutine( StartFetchFriendsPresenceTest() );
        }

        private void CommandShowAddFriends(string data)
        {
            IxlaRiaInterface.DispatchSignal<FriendAddScreenShowSignal>();
        }

        private void CommandShowFriends(string data)
        {
            IxlaRiaInterface.DispatchSignal<FriendScreenShowSignal>();
        }

        private void CommandBroadcastStatusOnline(string data)
        {
            // The three broadcast handlers differ only in the status id they pass to the wrapper.
            IxlaRiaWrapper.Cheat_BroadcastStatus(UserPresenceStandardStatusID.Online);
        }

        private void CommandBroadcastStatusOffline(string data)
        {
            IxlaRiaWrapper.Cheat_BroadcastStatus(UserPresenceStandardStatusID.Offline);
        }

        private void CommandBroadcastStatusBusy(string data)
        {
            IxlaRiaWrapper.Cheat_BroadcastStatus(UserPresenceStandardStatusID.Busy);
        }

        /// <summary>
        /// The field initialisers are the only data. An instance is serialised as-is to build the
        /// fake metadata text.
        /// </summary>
        class HeroesTestMeta
        {
            public float version = 3.4f;
            public float assets = 1.2f;
        }

        private void CommandFakeHeroesMetadata(string data)
        {
            HeroesTestMeta meta = new HeroesTestMeta();
            // With prettyPrint true the text is indented JSON holding the version and assets
            // fields with their values. The same text is logged and then dispatched as custom
            // presence metadata.
            var text = JsonUtility.ToJson(meta, true);
            Debug.Log("Setting fake meta text to [" + text + "]");
            IxlaRiaInterface.DispatchSignalWithValue<SocialPresenceSetCustomMetadataSignal, string>(text);
        }

        private void PresenceSetOpponentOnline(string data)
        {
            // The three opponent presence hacks all address the name built for index 1 and differ
            // only in the wrapper method called.
            IxlaRiaWrapper.Cheat_FakePresenceOnline( CreateFakeFriendName(1) );
        }

        private void PresenceSetOpponentOffline(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceOffline( CreateFakeFriendName(1) );
        }

        private void PresenceSetOpponentBusy(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceBusy( CreateFakeFriendName(1) );
        }

        private void PresenceSetUnderAgeOpponentOnline(string data)
        {
            // The under-age hacks use a literal name instead of CreateFakeFriendName, so they
            // address the child created under that name.
            var name = "FakeChild_1";
            IxlaRiaWrapper.Cheat_FakeUnderAgePresence( name, UserPresenceStandardStatusID.Online );
        }

        private void PresenceSetUnderAgeOpponentOffline(string data)
        {
            var name = "FakeChild_1";
            IxlaRiaWrapper.Cheat_FakeUnderAgePresence( name, UserPresenceStandardStatusID.Offline );
        }

        private void CommandCreateFakeFriends(string data)
        {
            int count;
            // TryParse leaves the wrapper uncalled for empty or non-numeric data. For "10" it
            // creates ten friends, and a negative string such as "-5" parses and is passed on
            // unchanged.
            if( Int32.TryParse( data, out count ) )
            {
                IxlaRiaWrapper.CreateFakeFriends( count );
            }
            
        }

        private void CommandCreateInvalidNameFriend(string data)
        {
            // Creates one friend with both flags true and a fixed name of unusual characters. The
            // under-age and Facebook commands below set only one flag each.
            IxlaRiaWrapper.CreateFakeFriends( 1, true, true, " \uF600☃⅕⫻㏆" );
        }

        private void CommandCreateUnderAgeFriends(string data)
        {
            IxlaRiaWrapper.CreateFakeFriends( 3, false, true );
        }

        private void CommandCreateFacebookFriends(string data)
        {
            IxlaRiaWrapper.CreateFakeFriends( 3, true, false );
        }

        private void CommandDeleteFriend(string data)
        {
            var record = new FriendRecord("1234", "1234");
            IxlaRiaInterface.DispatchSignalWithValue<FriendRemoveScreenShowSignal, FriendRecord>(record);
        }

        private void CommandFriendEntryInvitationAdd(string data)
        {
            // The int constant from the signal class selects the kind of entry. The invitations
            // display is refreshed right after so the change shows; the online and offline
            // variants below do not refresh it.
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(FriendScreenCheatAddEntrySignal.AddInvitation);
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        private void CommandFriendEntryInvitationRemove(string data)
        {
            // Same signal as the add command with the remove constant, followed by the same
            // refresh.
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(FriendScreenCheatAddEntrySignal.RemoveEntry);
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        private void CommandFriendEntryOnlineAdd(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(FriendScreenCheatAddEntrySignal.AddOnline);
        }

        private void CommandFriendEntryOnlineAddFb(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(FriendScreenCheatAddEntrySignal.AddOnlineFb);
        }

        private void CommandFriendEntryOfflineAdd(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(FriendScreenCheatAddEntrySignal.AddOffline);
        }

        private void CommandFriendEntryOfflineAddFb(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(FriendScreenCheatAddEntrySignal.AddOfflineFb);
        }

        private void CommandFBLoginTest(string data)
        {
            // These Facebook commands go through the wrapper, while the social group's fake logout
            // only dispatches a success signal.
            IxlaRiaWrapper.LoginToFacebook();
        }

        private void CommandFBLogoutTest(string data)
        {
            IxlaRiaWrapper.LogoutOfFacebook();
        }

        private void ChallengeInvite(string data)
        {
            // Sends a challenge invite to a fixed persona id, passing ChallengeCallback as the
            // completion action.
            IxlaRiaInterface.DispatchSignalWithValues<ChallengeInviteSignal, string, Action<Command>>("1000000000004", ChallengeCallback);
        }

        private void ChallengeInviteInvalid(string data)
        {
            // Same invite as ChallengeInvite with an id that is not a numeric persona id, to
            // exercise the invalid-user path.
            IxlaRiaInterface.DispatchSignalWithValues<ChallengeInviteSignal, string, Action<Command>>("XXXXXXXXXXXXXXXX", ChallengeCallback);
        }

        private void ChallengeShowScreenFaked(string data)
        {
            // The count check guards the index 0 read. With an empty friends database it logs an
            // error instead of dispatching.
            if (IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
                IxlaRiaInterface.DispatchSignalWithValue<ChallengeShowScreenSignal, FriendRecord>(IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0]);
            else
                IxlaRiaLog.LogError("Cheat : Can't show challenge screen as you have no friends.  Sad you!");
        }

        private void ChallengeInviteFakeReceive(string data)
        {
            if (IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                // Builds an event as if the first friend sent an invite, with "meta" as the
                // message payload and 0 as the third argument, then dispatches it as a received
                // message.
                var evt = new NimbleService_ChallengeService.ChallengeEvent(IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId, ChallengeMessage.BuildChallengeMessage(NimbleCommands.NimbleChallengeMessage.InviteToBattle, "meta"), 0);
                IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(evt);
                IxlaRiaLog.Log("Challenge Fake Receive");
            }
            else
                IxlaRiaLog.LogError("Cheat : Can't be invited as you have no friends.  Sad you!");
        }

        private void ChallengeInviteBadReceive(string data)
        {
            // No friends check is needed because the sender id is fixed and is not expected to
            // match any friend.
            var evt = new NimbleService_ChallengeService.ChallengeEvent("XXXXXXXXXXXXXXXX", ChallengeMessage.BuildChallengeMessage(NimbleCommands.NimbleChallengeMessage.InviteToBattle, "meta"), 0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(evt);
        }

        private void ChallengeCallback( Command command )
        {

        }
        private void ChallengeAcceptFakeReceive( string data )
        {
            // The sender is ChallengeManager.CurrentPersonaID, so the fake accept appears to come
            // from the persona the challenge manager is currently tracking.
            var evt = new NimbleService_ChallengeService.ChallengeEvent(ChallengeManager.CurrentPersonaID, ChallengeMessage.BuildChallengeMessage(NimbleCommands.NimbleChallengeMessage.AcceptBattle, "meta"), 0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(evt);
        }

        private void ChallengeAcceptFakeAutoDecline(string data)
        {
            if (IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                // Both calls below use the first friend's persona id. The local simulation runs
                // before the real auto-decline send.
                var fakePersonaId = IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId;
                ChallengeManager.SimulateLocalAutoDeclineMessage( fakePersonaId );
                ChallengeManager.SendAutoDeclineMessage( fakePersonaId, false );
            }
            else
                IxlaRiaLog.LogError("Cheat : Can't send fake auto decline as you have no friends.  Sad you!");
        }

        private void ChallengeDeclineFakeReceive( string data )
        {
            // Mirrors the fake accept but builds a CancelBattle message from the current persona.
            var evt = new NimbleService_ChallengeService.ChallengeEvent(ChallengeManager.CurrentPersonaID, ChallengeMessage.BuildChallengeMessage(NimbleCommands.NimbleChallengeMessage.CancelBattle, "meta"), 0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(evt);
        }

        private void ChallengeFakeLocalMeta(string data)
        {
            // Overwrites the local player metadata string on the challenge manager with a fixed
            // marker.
            ChallengeManager.GameMetadataPlayer = "TEST_META";
        }

        private void ChallengeSetOpponentOnline( string data )
        {
            // Fakes presence for the current challenge persona instead of a fixed friend name, so
            // it follows whatever challenge is active.
            IxlaRiaWrapper.Cheat_FakePresenceOnline(ChallengeManager.CurrentPersonaID);
        }

        private void ChallengeSetOpponentOffline( string data )
        {
            IxlaRiaWrapper.Cheat_FakePresenceOffline(ChallengeManager.CurrentPersonaID);
        }

        private void ChallengeAccept( string data )
        {
            IxlaRiaInterface.DispatchSignalWithValue<ChallengeAcceptSignal, Action<Command>>(ChallengeCallback);
        }

        private void ChallengeDecline( string data )
        {
            IxlaRiaInterface.DispatchSignalWithValue<ChallengeDeclineSignal, Action<Command>>(ChallengeCallback);
        }

        private void FakePersonaConflict(string data)
        {
            IxlaRiaInterface.DispatchSignal<IdentityFakeConflictSignal>();
        }

        private void ShowIdentitySettingsScreen(string data)
        {
            // The bool payload is false here; its meaning is decided by the listener.
            IxlaRiaInterface.DispatchSignalWithValue<IdentityShowSettingsScreenSignal, bool>( false );
        }

        private void ShowIdentityReconciliationScreen(string data)
        {
            IxlaRiaInterface.DispatchSignal<IdentityPersonaReconcileConflictSignal>();
        }

        /// <summary>
        /// The waits are fixed delays, not responses. Display runs half a second after the request
        /// whether or not the persona has arrived, and the name entry screen follows another half
        /// second later.
        /// </summary>
        private IEnumerator StandaloneNameEntryTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("IxlaRiaTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            Debug.Log("@@@@@ NimbleTest: Grabbing current persona.");
            IxlaRiaWrapper.RequestPersona();

            yield return new WaitForSeconds(0.5f);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.DisplayCachedPersona();

            yield return new WaitForSeconds(0.5f);

            ShowNameEntryScreenResponse response = new ShowNameEntryScreenResponse()
            {
                NameSelectedAction = NameSelected,
            };

            // NameSelected is handed over inside the response, so it runs only if the name entry
            // flow calls it back.
            IxlaRiaInterface.DispatchSignalWithValue<ShowNameEntryScreenSignal, ShowNameEntryScreenResponse>(response);
        }


        private void NameSelected(int wrongNameCount)
        {
            // Logs the attempt count passed back by the name entry flow.
            Debug.Log("### Name selected, took " + wrongNameCount + " attempts.\n");
        }

        /// <summary>
        /// Same request-then-display sequence as the name entry script with one-second waits. The
        /// trailing wait only delays the coroutine's end.
        /// </summary>
        private IEnumerator SimpleNimblePersonaTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("IxlaRiaTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            Debug.Log("@@@@@ NimbleTest: Grabbing current persona.");
            IxlaRiaWrapper.RequestPersona();

            yield return new WaitForSeconds(1.0f);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.DisplayCachedPersona();

            yield return new WaitForSeconds(1.0f);
        }


        /// <summary>
        /// Skips the request and only displays whatever persona the wrapper already holds, after a
        /// one-second delay.
        /// </summary>
        private IEnumerator SimpleNimbleDisplayCachedPersonaTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("NimbleTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            yield return new WaitForSeconds(1.0f);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.DisplayCachedPersona();
        }

        private IEnumerator StartFetchFriendsPresenceTest()
        {
            yield return new WaitForSeconds(1.0f);

            // Passes 0 and 10 to the wrapper's presence-sorted friends fetch after a one-second
            // delay.
            IxlaRiaWrapper.Cheat_FetchFriendsListSortedByPresence( 0, 10 );
        }

        /// <summary>
        /// Public so it can be passed to the notifications connect call. It logs the sender's
        /// display name, persona id and notification type.
        /// </summary>
        public void HandleFriendsNotificationCallback(NimbleBridge_FriendsNotificationService.FriendsNotification notification)
        {
            IxlaRiaLog.Log("Received notification: " + notification.fromDisplayName + ", " + notification.fromPersonaId + ", " + notification.type.ToString());
        }

        /// <summary>
        /// Selects which of the three canned messages is dispatched. It cycles 0, 1, 2, 0 across
        /// ReceiveMessage and ReceiveSystemMessage, and ReceiveFakeFriendMessage reads it without
        /// advancing it.
        /// </summary>
        int ReceiveMessageCount = 0;
        /// <summary>
        /// Counts ReceiveMessage calls only. Its parity picks the time offset and its value
        /// prefixes each message text.
        /// </summary>
        int FakeMessageIndex = 0;

        private void ReceiveMessage(string data)
        {
            // Even indexes give offset 0. Odd ones give -1 times a Random.Range int from 5 to 9,
            // the upper bound being exclusive; for index 3 with a roll of 7, signMod is -7 and the
            // timestamp is seven seconds before now.
            int signMod =  FakeMessageIndex % 2 == 0 ? 0 : - 1;
            signMod *= UnityEngine.Random.Range( 5, 10 );
            long timeOffset = TimeHelper.GetUtcNowUnixTimeInSeconds();
            timeOffset += signMod;

            // All three records are built, but only the one at ReceiveMessageCount is dispatched,
            // with the flag true.
            ChatEventRecord [] chatWindow = new ChatEventRecord[3];
            chatWindow[0] = ChatEventRecord.CreateDirectMsg( CreateFakeFriendName(1), FakeMessageIndex + " Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write. time " + timeOffset + " offset " + signMod, timeOffset, false);
            chatWindow[1] = ChatEventRecord.CreateDirectMsg( CreateFakeFriendName(2), FakeMessageIndex + " This is a short line fo text. time " + timeOffset + " offset " + signMod, timeOffset, false);
            chatWindow[2] = ChatEventRecord.CreateDirectMsg( CreateFakeFriendName(3), FakeMessageIndex + " Sweet Bananas I can't beleive that...... time " + timeOffset + " offset "  + signMod, timeOffset, false);
            IxlaRiaInterface.DispatchSignalWithValues<OnChatMessageReceivedSignal, ChatEventRecord, bool>(chatWindow[ReceiveMessageCount], true);
            IxlaRiaLog.Log("message cnt: " + ReceiveMessageCount);
            IxlaRiaLog.Log("message: " + chatWindow[ReceiveMessageCount].Message);
            FakeMessageIndex++;
            ReceiveMessageCount++;
            // Wraps after slot 2, keeping the index inside the three-element array.
            if (ReceiveMessageCount > 2)
            {
                ReceiveMessageCount = 0;
            }
        }

        private void ReceiveFakeFriendMessage(string data)
        {
            if (IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                var friendPersonaId = IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId;

                ChatEventRecord [] chatWindow = new ChatEventRecord[3];
                // These use fixed timestamps instead of the current time, and every message has
                // the first friend as sender.
                chatWindow[0] = ChatEventRecord.CreateDirectMsg(friendPersonaId, "Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write.", 12334, false);
                chatWindow[1] = ChatEventRecord.CreateDirectMsg(friendPersonaId, "This is a short line fo text.", 1233444, false);
                chatWindow[2] = ChatEventRecord.CreateDirectMsg(friendPersonaId, "Sweet Bananas I can't beleive that.....", 12334444, false);
                // The counter is read but not advanced here, so repeated calls send the same slot
                // until another fake-message command moves it.
                IxlaRiaInterface.DispatchSignalWithValues<OnChatMessageReceivedSignal, ChatEventRecord, bool>(chatWindow[ReceiveMessageCount], true);
            }
            else
                IxlaRiaLog.LogError("Cheat : Can't get fake message as you have no friends.  Sad you!");
        }

        private void ReceiveSystemMessage(string data)
        {
            ChatEventRecord [] chatWindow = new ChatEventRecord[3];
            chatWindow[0] = ChatEventRecord.CreateIncomingSystemInternalMsg( CreateFakeFriendName(1), "Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write.", TimeHelper.GetUtcNowUnixTimeInSeconds());
            chatWindow[1] = ChatEventRecord.CreateIncomingSystemInternalMsg( CreateFakeFriendName(2), "This is a short line fo text.", TimeHelper.GetUtcNowUnixTimeInSeconds());
            chatWindow[2] = ChatEventRecord.CreateIncomingSystemInternalMsg( CreateFakeFriendName(3), "Sweet Bananas I can't beleive that.....", TimeHelper.GetUtcNowUnixTimeInSeconds());
            // Dispatched with the flag false, unlike the direct-message versions that pass true.
            IxlaRiaInterface.DispatchSignalWithValues<OnChatMessageReceivedSignal, ChatEventRecord, bool>(chatWindow[ReceiveMessageCount], false);
            IxlaRiaLog.Log("message cnt: " + ReceiveMessageCount);
            IxlaRiaLog.Log("message: " + chatWindow[ReceiveMessageCount].Message);
            // Advancing here shares the cycle with ReceiveMessage, so mixing the two commands
            // still visits slots 0, 1, 2 in turn.
            ReceiveMessageCount++;
            if (ReceiveMessageCount > 2)
            {
                ReceiveMessageCount = 0;
            }
        }

        private string CreateFakeFriendName(int index)
        {
            // Appends the index to the shared prefix; index 2 yields the prefix followed by "2".
            return GlobalValues.CHEAT_FAKE_FRIEND_NAME_PREFIX + index;
        }

        private void CommandFetchInboxMessages(string data)
        {
            IxlaRiaInterface.DispatchSignal<InboxFetchMessagesSignal>();
        }

        private void CommandCreateInboxPlainText(string data)
        {
            // Creates one plain-text message with all three action fields empty, since a basic
            // text message carries no action.
            IxlaRiaWrapper.Cheat_CreateFakeInboxMessages(1, InboxMessageFormat.BasicText, String.Empty, String.Empty, String.Empty);
        }

        private void CommandCreateInboxURL(string data)
        {
            // Creates one action message of the open-URL type, with a button label and a target.
            IxlaRiaWrapper.Cheat_CreateFakeInboxMessages(1, InboxMessageFormat.BasicAction, InboxMessageActionTypes.ActionOpenURL, "Show Me More", "http://www.google.com");
        }

        private void CommandCreateInboxDeeplink(string data)
        {
            // Same as the URL command but with the deeplink action type and its own label and
            // target.
            IxlaRiaWrapper.Cheat_CreateFakeInboxMessages(1, InboxMessageFormat.BasicAction, InboxMessageActionTypes.ActionDeeplink, "Take Me There", "store:lemantank");
        }

        private void CommandInboxClaimMessage(string data)
        {
        }

        private void CommandListInboxMessages(string data)
        {
            // The list and JSON commands only ask the wrapper to refresh its display of the
            // current inbox.
            IxlaRiaWrapper.Cheat_UpdateInboxDisplay();
        }

        private void CommandListInboxMessagesJson(string data)
        {
            IxlaRiaWrapper.Cheat_UpdateInboxJsonDisplay();
        }

        private void CommandRemoveFirstInboxMessage(string data)
        {
            IxlaRiaWrapper.Cheat_RemoveFirstInboxMessage();
        }

        private void CommandShowInboxView(string data)
        {
            IxlaRiaInterface.DispatchSignal<InboxShowViewSignal>();
        }

        private void CommandClearAllInboxMessages(string data)
        {
            // Clearing goes through a signal, while removing the first message calls the wrapper
            // directly.
            IxlaRiaInterface.DispatchSignal<InboxClearInboxMessagesSignal>();
        }

        private void CommandCrashGame(string data)
        {
            // Starts the recursion that takes the game down for crash reporting tests.
            Crash(0);
        }

        private void Crash(int i)
        {
            // The post-increment passes the old value, so every call receives 0 and the recursion
            // never stops until the call stack is exhausted.
            Crash(i++);
        }

        private void CommandDoException(string data)
        {
            // The exception is thrown out of the handler and propagates to whatever invoked the
            // cheat command.
            throw new Exception("IxlaRia Custom Exception");
        }
    }
}
