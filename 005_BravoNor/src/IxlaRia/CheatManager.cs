/*
 * Builds a debug menu of test commands for the social, identity, challenge, chat and inbox
 * features, and removes it again when the owner is torn down. Setup stores the interface used for
 * signal dispatch and starts SubscribeCheats on the injected routine runner. SubscribeCheats waits
 * frame by frame until the cheat manager exists, then opens groups under the IxlaRiaTestMain root
 * and attaches one handler per command, skipping whole groups whose feature flag is off in the
 * config. Most handlers ignore their data string and do one of three things: dispatch a signal
 * through the stored interface, call a cheat method on an injected service, or start a coroutine
 * that waits before calling the wrapper. The fake chat handlers share a counter that cycles which
 * of three canned messages is delivered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Carrot;
using NimbleCommands;

using static NimbleBridge_FriendsNotificationService;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
    /// <summary>
    /// Debug menu that registers test commands under the IxlaRiaTestMain path of the cheat manager.
    /// StrangeIoC fills the [Inject] properties, and they are null before that, so Setup must run
    /// after injection. OnDestroy removes what was registered.
    /// </summary>
    public class CheatManager
    {
        /// <summary>
        /// Supplies the feature flags that decide which groups SubscribeCheats registers, and the
        /// prefix that CreateFakeFriendName builds fake friend ids from. The setter is public for
        /// injection but the getter is private, so only this class reads the values.
        /// </summary>
        [Inject]
        public IIxlaRiaConfig IxlaRiaConfig { private get; set; }

        /// <summary>
        /// Runs SubscribeCheats and every delayed test script started by the command handlers;
        /// Setup is the first place it is used.
        /// </summary>
        [Inject]
        public IRoutineRunner CoroutineRunner { get; set; }

        /// <summary>
        /// Used only by the chat Connect and Disconnect commands.
        /// </summary>
        [Inject]
        public NimbleMessagingService MessagingService { get; set; }

        /// <summary>
        /// Used only by the three direct-send chat commands, each sending to one of the constant
        /// ids below.
        /// </summary>
        [Inject]
        public NimbleService_ChatService ChatService { get; set; }

        /// <summary>
        /// Provides CurrentPersonaID as the sender or target of several challenge cheats, and
        /// receives the fake local metadata and the simulated auto-decline calls.
        /// </summary>
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }

        /// <summary>
        /// Target of most non-signal cheats: persona requests, friends, presence, invitations,
        /// inbox, Facebook login and the friends database used to pick a fake sender.
        /// </summary>
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        [Inject]
        public NimbleService_ChallengeService ChallengeService { get; set; }

        /// <summary>
        /// Assigned only in Setup and null until then. Commands are registered only from the
        /// coroutine that Setup starts, so a handler cannot run while this is still unset.
        /// </summary>
        private IxlaRiaInterface IxlaRiaInterface;

        public void Setup(IxlaRiaInterface ixlaRiaI)
        {
            // Must be assigned before the coroutine starts. SubscribeCheats reads
            // IxlaRiaInterface, and if the cheat manager already exists, Unity coroutine semantics
            // can reach that read before StartCoroutine returns.
            IxlaRiaInterface = ixlaRiaI;

            // When the cheat manager does not exist yet, the coroutine's first yield hands control
            // back at once, so Setup returns and the menu appears some frames later.
            CoroutineRunner.StartCoroutine(SubscribeCheats());
        }

        public void OnDestroy()
        {
            // UnsubscribeCheats goes through the static cheat manager and touches no injected
            // property, so it can run even if Setup never did.
            UnsubscribeCheats();
        }

        //----------------------------------------------------------------------
        private class HeroesTestMeta
        {
            /// <summary>
            /// JsonUtility.ToJson writes these two public fields as the keys version and assets in
            /// the JSON that CommandFakeHeroesMetadata sends as presence metadata.
            /// </summary>
            public float version = 3.4f;
            public float assets = 1.2f;
        }

        //----------------------------------------------------------------------
        private IEnumerator SubscribeCheats()
        {
            // Wait for lazy loading of the cheat manager
            while (false == CarrotCheatManager.Exists)
            {
                // yield return null resumes on the next frame, so Exists is polled once per frame.
                // If the manager never appears, nothing is registered and the loop keeps polling.
                yield return null;
            }

            // This will uncheck the coppa checkbox, but we also set this flage so nothing should even send any identifying info.
            if (IxlaRiaInterface.ShouldSetUserCoppaCompliantAutomatically)
            {
                // This runs before the Coppa toggle is created below, and that toggle reads
                // StaticIsCoppaCompliant as its starting state. Moving this step after the
                // toggle's creation would change what the toggle first shows.
                IxlaRiaUser.StaticIsCoppaCompliant = true;
            }

            // Every group below is opened from this instance under the same IxlaRiaTestMain root,
            // which is what lets UnsubscribeCheats drop all of them with a single path.
            CarrotCheatManager cheatManager = CarrotCheatManager.Instance;

            /////////////////////
            // IxlaRia main group
            CheatCommandGroup group = cheatManager.OpenPath("IxlaRiaTestMain", " Connection");
            // CheatCommand.Create pairs a label with a handler taking one string and the data
            // string that handler will receive. Here the data is empty, and the handler ignores
            // it.
            group.Add(CheatCommand.Create("Connect Notifications & Presence", CommandConnectToFriendsNotificationTest, string.Empty));
            group.Add(CheatCommand.Create("Network Test", CommandCheckNetworkTest, string.Empty));

            // Both commands in this subgroup end normal play on purpose: one recurses until the
            // stack is exhausted, the other throws.
            CheatCommandGroup crashGroup = group.OpenPath("HockeyApp");
            crashGroup.Add(CheatCommand.Create("Crash Game", CommandCrashGame, string.Empty));
            crashGroup.Add(CheatCommand.Create("Create Exception", CommandDoException, string.Empty));

            //////////////
            // Persona Tests
            group = cheatManager.OpenPath("IxlaRiaTestMain", "Persona");

            group.Add(CheatCommand.Create("Name Entry", CommandStartNameEntryTest, string.Empty));
            group.Add(CheatCommand.Create("Simple Persona", CommandStartPersonaTest, string.Empty));
            group.Add(CheatCommand.Create("Reset", CommandResetPersona, string.Empty));
            group.Add(CheatCommand.Create("Display Cached Persona", CommandDisplayCachedPersonaTest, string.Empty));

            {
                CheatCommandGroup subGroup = group.OpenPath("Coppa");
                // A toggle's handler receives the new bool before the data string; see
                // CommandSetCoppa. The second argument is read at this moment, after the automatic
                // COPPA step above.
                subGroup.Add(CheatToggle.Create("IsCoppa", IxlaRiaUser.StaticIsCoppaCompliant, CommandSetCoppa, string.Empty));
            }

            /////
            group = cheatManager.OpenPath("IxlaRiaTestMain", "Identity");

            group.Add(CheatCommand.Create("Show Identity Info", CommandShowIdentityInfo, string.Empty));
            group.Add(CheatCommand.Create("Fake Persona Conflict", FakePersonaConflict, string.Empty));
            group.Add(CheatCommand.Create("Show Connection View", ShowIdentitySettingsScreen, string.Empty));
            group.Add(CheatCommand.Create("Trigger Identity Reconciliation screen", ShowIdentityReconciliationScreen, string.Empty));

            /////////////
            // Friends Tests (only when the Friends service is available)
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnableFriendsService))
            {
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Friends");

                // The same handler is registered again in the Presence group; both entries start
                // the one-second delayed fetch of friends sorted by presence.
                group.Add(CheatCommand.Create("Fetch Friends", CommandFetchFriendsPresenceTest, string.Empty));
                group.Add(CheatCommand.Create("Friends Log", CommandDisplayFriendsLog, string.Empty));

                // About Screens
                {
                    CheatCommandGroup subGroup = group.OpenPath("Screens");
                    subGroup.Add(CheatCommand.Create("Show Add Friends", CommandShowAddFriends, string.Empty));
                    subGroup.Add(CheatCommand.Create("Show Friends", CommandShowFriends, string.Empty));
                }

                {
                    CheatCommandGroup subGroup = group.OpenPath("Invites");
                    subGroup.Add(CheatCommand.Create("Fetch Invites", CommandFetchInvites, string.Empty));
                    subGroup.Add(CheatCommand.Create("Show Invites", CommandShowInvites, string.Empty));

                    subGroup.Add(CheatCommand.Create("Entry Invitation Add", CommandFriendEntryInvitationAdd, string.Empty));
                    subGroup.Add(CheatCommand.Create("Entry Invitation Remove", CommandFriendEntryInvitationRemove, string.Empty));
                }

                // Fake Friends
                {
                    CheatCommandGroup subGroup = group.OpenPath("Fake Friends");
                    // CommandCreateFakeFriends parses the data string as the count, so "10" here
                    // creates ten fake friends.
                    subGroup.Add(CheatCommand.Create("Create Fake Friends", CommandCreateFakeFriends, "10"));
                    subGroup.Add(CheatCommand.Create("Create UnderAge Friend", CommandCreateUnderAgeFriend, string.Empty));
                    subGroup.Add(CheatCommand.Create("Create Facebook Friend", CommandCreateFacebookFriend, string.Empty));
                    subGroup.Add(CheatCommand.Create("Create Offline Friend", CommandCreateOfflineFriend, string.Empty));
                    subGroup.Add(CheatCommand.Create("Add Invalid Name Friend", CommandCreateInvalidNameFriend, string.Empty));

                    subGroup.Add(CheatCommand.Create("Clear Friends", CommandClearFriends, string.Empty));
                }

                // Bulk Fake Friends
                {
                    CheatCommandGroup subGroup = group.OpenPath("Bulk Friends");
                    // Same handler as Create Fake Friends; only the data string differs, giving
                    // counts of 50, 100, 150 and 200.
                    subGroup.Add(CheatCommand.Create("Create 50 Fake Friends", CommandCreateFakeFriends, "50"));
                    subGroup.Add(CheatCommand.Create("Create 100 Fake Friends", CommandCreateFakeFriends, "100"));
                    subGroup.Add(CheatCommand.Create("Create 150 Fake Friends", CommandCreateFakeFriends, "150"));
                    subGroup.Add(CheatCommand.Create("Create 200 Fake Friends", CommandCreateFakeFriends, "200"));
                }
            }

            /////////////
            // Presence Tests (only when the Presence service is available)
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnablePresenceService))
            {
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Presence");

                group.Add(CheatCommand.Create("Reconnect Presence", CommandReconnectToPresenceService, string.Empty));

                group.Add(CheatCommand.Create("Fetch Friends With Presence", CommandFetchFriendsPresenceTest, string.Empty));

                group.Add(CheatCommand.Create("Broadcast Online", CommandBroadcastStatusOnline, string.Empty));
                group.Add(CheatCommand.Create("Broadcast Offline", CommandBroadcastStatusOffline, string.Empty));
                group.Add(CheatCommand.Create("Broadcast Busy", CommandBroadcastStatusBusy, string.Empty));
                group.Add(CheatCommand.Create("Fake Heroes Metadata", CommandFakeHeroesMetadata, string.Empty));

                {
                    CheatCommandGroup subGroup = group.OpenPath("Friend Hacks");
                    // These three act on the id that CreateFakeFriendName(1) builds from the
                    // configured prefix, so they match the first friend made by the fake friend
                    // commands.
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Online", PresenceSetOpponentOnline, string.Empty));
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Busy", PresenceSetOpponentBusy, string.Empty));
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Offline", PresenceSetOpponentOffline, string.Empty));

                    // The under-age pair passes a literal id instead of one built from the
                    // configured prefix, together with the status to fake.
                    subGroup.Add(CheatCommand.Create("Set UnderAge Friend 1 Online", PresenceSetUnderAgeOpponentOnline, string.Empty));
                    subGroup.Add(CheatCommand.Create("Set UnderAge Friend 1 Offline", PresenceSetUnderAgeOpponentOffline, string.Empty));
                }
            }

            /////////////
            // Social Tests
            group = cheatManager.OpenPath("IxlaRiaTestMain", "Social");

            group.Add(CheatCommand.Create("Show Social Button", ShowSocialButtonTest, string.Empty));
            group.Add(CheatCommand.Create("Hide Social Button", HideSocialButtonTest, string.Empty));

            group.Add(CheatCommand.Create("Fake Logout from Facebook", LogoutFromFacebookTest, string.Empty));

            group.Add(CheatCommand.Create("Google Login", GoogleSignInTest, string.Empty));
            group.Add(CheatCommand.Create("Google Logout", GoogleSignOutTest, string.Empty));

            group = cheatManager.OpenPath("IxlaRiaTestMain", "Facebook");

            group.Add(CheatCommand.Create("Login", CommandFBLoginTest, string.Empty));
            group.Add(CheatCommand.Create("Logout", CommandFBLogoutTest, string.Empty));

            //////////////
            // EA Account Tests
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnableDrateDorService))
            {
                group = cheatManager.OpenPath("IxlaRiaTestMain", "DrateDor");

                group.Add(CheatCommand.Create("OpenDrateDorSignUpView", CommandOpenDrateDorSignUpViewTest, string.Empty));

                //cheat simulated responses
                CheatCommandGroup subGroup = group.OpenPath("CheatFakeRegistrationResponse");
                // The label names the case, while the data string is what gets dispatched. For
                // example, EMAIL_ALREADY_SENT dispatches REQUIRE_CODE, and the invalid email and
                // invalid date entries dispatch message text rather than a code.
                subGroup.Add(CheatCommand.Create("EMAIL_ALREADY_SENT", CommandCheatEARegistrationResponse, "REQUIRE_CODE"));
                subGroup.Add(CheatCommand.Create("EMAIL_ALREADY_REGISTERED", CommandCheatEARegistrationResponse, "REQUIRE_PASSWORD_OR_CODE"));
                subGroup.Add(CheatCommand.Create("TOO_MANY_ATTEMPTS", CommandCheatEARegistrationResponse, "TOO_MANY_ATTEMPTS"));
                subGroup.Add(CheatCommand.Create("EMAIL_INVALID", CommandCheatEARegistrationResponse, "Invalid email format."));
                subGroup.Add(CheatCommand.Create("USER_UNDERAGE", CommandCheatEARegistrationResponse, "USER_UNDERAGE"));
                subGroup.Add(CheatCommand.Create("INVALID_DATE", CommandCheatEARegistrationResponse, "Invalid date format."));
                subGroup.Add(CheatCommand.Create("UNKNOWN_LANGUAGE_CODE", CommandCheatEARegistrationResponse, "UNKNOWN_LANGUAGE_CODE"));
                subGroup.Add(CheatCommand.Create("INVALID_COUNTRY", CommandCheatEARegistrationResponse, "INVALID_COUNTRY"));


                // These four commands build their payloads from DrateDorDebugConstants, so they
                // all act on the same test account.
                group.Add(CheatCommand.Create("DrateDorRegister", CommandDrateDorRegisterTest, string.Empty));
                group.Add(CheatCommand.Create("DrateDorLoginWithCode", CommandDrateDorLoginWithCodeTest, string.Empty));
                group.Add(CheatCommand.Create("DrateDorLoginWithPassword", CommandDrateDorLoginWithPasswordTest, string.Empty));
                group.Add(CheatCommand.Create("DrateDorResendCode", CommandDrateDorResendCodeTest, string.Empty));
                group.Add(CheatCommand.Create("DrateDor GetLoginStatus", CommandDrateDorGetLoginStatus, string.Empty));
                group.Add(CheatCommand.Create("DrateDor CloseAccountCreatedScreen", CommandDrateDorCloseAccountCreatedView, string.Empty));
            }

            /////////////
            // Challenge Tests
            group = cheatManager.OpenPath("IxlaRiaTestMain", "Challenge");

            // Accept and Decline carry ChallengeCallback, whose body is empty, so the outcome
            // shows only through whatever reacts to the signals.
            group.Add(CheatCommand.Create("Decline", ChallengeDecline, string.Empty));
            group.Add(CheatCommand.Create("Accept", ChallengeAccept, string.Empty));

            CheatCommandGroup statusGroup = group.OpenPath("Opponent Status");
            // These fake the presence of ChallengeManager.CurrentPersonaID, whatever opponent that
            // currently holds.
            statusGroup.Add(CheatCommand.Create("Set Opponent Online", ChallengeSetOpponentOnline, string.Empty));
            statusGroup.Add(CheatCommand.Create("Set Opponent Offline", ChallengeSetOpponentOffline, string.Empty));



            CheatCommandGroup fakeResponses = group.OpenPath("Faked Responses");
            // Show Fake Screen, Receive Fake Invite and Receive Fake AutoDecline need at least one
            // friend in the database and log an error otherwise.
            fakeResponses.Add(CheatCommand.Create("Show Fake Screen", ChallengeShowScreenFaked, string.Empty));
            fakeResponses.Add(CheatCommand.Create("Invite Fake User", ChallengeInvite, string.Empty));
            fakeResponses.Add(CheatCommand.Create("Invite Invalid User", ChallengeInviteInvalid, string.Empty));
            fakeResponses.Add(CheatCommand.Create("Receive Fake Invite", ChallengeInviteFakeReceive, string.Empty));
            fakeResponses.Add(CheatCommand.Create("Receive Bad Invite", ChallengeInviteBadReceive, string.Empty));
            fakeResponses.Add(CheatCommand.Create("Receive Fake Decline", ChallengeDeclineFakeReceive, string.Empty));
            fakeResponses.Add(CheatCommand.Create("Receive Fake Accept", ChallengeAcceptFakeReceive, string.Empty));
            fakeResponses.Add(CheatCommand.Create("Receive Fake AutoDecline", ChallengeAcceptFakeAutoDecline, string.Empty));
            fakeResponses.Add(CheatCommand.Create("Set Fake Local Meta", ChallengeFakeLocalMeta, string.Empty));

            ////////////////////
            // ChatTests
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnableMessagingService))
            {
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Chat");

                // Needs at least one friend in the database, and uses the shared message counter
                // without advancing it.
                group.Add(CheatCommand.Create("Fake From Friend", ReceiveFakeFriendMessage, string.Empty));
                group.Add(CheatCommand.Create("Connect", CommandConnectToMessagingService, string.Empty));
                group.Add(CheatCommand.Create("Disconnect", CommandDisconnectFromMessagingService, string.Empty));

                {
                    CheatCommandGroup subGroup = group.OpenPath("Toasts");
                    // Both toasts pair a chat record with a friend record under the same id, so
                    // the toast has a sender name to show.
                    subGroup.Add(CheatCommand.Create("Test Chat", CommandToasterTestBob3, string.Empty));
                    subGroup.Add(CheatCommand.Create("Test System", CommandToasterSystemTest, string.Empty));
                }
                {
                    CheatCommandGroup subGroup = group.OpenPath("Fake Messages");
                    // ReceiveMessage and ReceiveSystem advance the shared counter, so alternating
                    // between them still walks through message slots 0, 1, 2 in turn.
                    subGroup.Add(CheatCommand.Create("ReceiveMessage", ReceiveMessage, string.Empty));
                    subGroup.Add(CheatCommand.Create("ReceiveSystem", ReceiveSystemMessage, string.Empty));
                    // Each entry sends a real message through ChatService to one of the constant
                    // ids, rather than faking a received one.
                    subGroup.Add(CheatCommand.Create("send dir bob1", CommandTestSendMessageDirectBob1, string.Empty));
                    subGroup.Add(CheatCommand.Create("send dir bob2", CommandTestSendMessageDirectBob2, string.Empty));
                    subGroup.Add(CheatCommand.Create("send dir bob3", CommandTestSendMessageDirectBob3, string.Empty));

                    subGroup.Add(CheatCommand.Create("send signal test", CommandTestSentSignal, string.Empty));
                }
            }

            /////////////////////
            // Inbox Tests
            if (IxlaRiaConfig.GetBool(GeneralConfigKey.EnableInboxService))
            {
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Inbox");

                // Fetch dispatches a signal, while Show Messages Json goes through the wrapper's
                // display cheat.
                group.Add(CheatCommand.Create("Fetch Messages", CommandFetchInboxMessages, string.Empty));
                group.Add(CheatCommand.Create("Show Messages Json", CommandListInboxMessagesJson, string.Empty));


                {
                    CheatCommandGroup subGroup = group.OpenPath("Remove");
                    subGroup.Add(CheatCommand.Create("Remove 1st", CommandRemoveFirstInboxMessage, string.Empty));
                    subGroup.Add(CheatCommand.Create("Clear Messages", CommandClearAllInboxMessages, string.Empty));
                }

                {
                    CheatCommandGroup subGroup = group.OpenPath("Create Fake");
                    // Each entry creates one message through the wrapper; the variants differ in
                    // message format, action type and string arguments.
                    subGroup.Add(CheatCommand.Create("PlainText", CommandCreateInboxPlainText, string.Empty));
                    subGroup.Add(CheatCommand.Create("Open URL", CommandCreateInboxURL, string.Empty));
                    subGroup.Add(CheatCommand.Create("Deeplink", CommandCreateInboxDeeplink, string.Empty));
                    subGroup.Add(CheatCommand.Create("Claim Reward", CommandCreateInboxClaimReward, string.Empty));
                    subGroup.Add(CheatCommand.Create("Malformed", CommandCreateInboxMalformed, string.Empty));
                }

                {
                    CheatCommandGroup subGroup = group.OpenPath("Advanced");
                    subGroup.Add(CheatCommand.Create("Claim Msg 0", CommandInboxClaimMessage, "0"));
                    subGroup.Add(CheatCommand.Create("Claim Msg 1", CommandInboxClaimMessage, "1"));
                }


                group.Add(CheatCommand.Create("Show Inbox View", CommandShowInboxView, string.Empty));
            }

            // All commands are registered by this point; the coroutine ends after this short wait.
            yield return new WaitForSeconds(0.01f);
        }

        private void UnsubscribeCheats()
        {
            // Checking Exists first skips removal when no cheat manager was ever created.
            if (CarrotCheatManager.Exists)
            {
                // Removes every command under the IxlaRiaTestMain path in one call.
                CarrotCheatManager.Instance.RemoveAll("IxlaRiaTestMain");
            }
        }

        /// <summary>
        /// Dispatches the signal as if a direct message had been sent, without going through
        /// ChatService, so nothing leaves the device.
        /// </summary>
        private void CommandTestSentSignal(string data)
        {
            // The timestamp is the current UTC time in Unix seconds, the same clock the other fake
            // chat records use.
            ChatEventRecord chatEvent = ChatEventRecord.CreateDirectMsg("123", "Hey! Whats up"
                                                                                                 , TimeHelper.GetUtcNowUnixTimeInSeconds()
                                                                                                 , false);
            IxlaRiaInterface.DispatchSignalWithValue<OnSentDirectChatMessageSignal, ChatEventRecord>(chatEvent);
        }
        /// <summary>
        /// The chat record and the friend record share id "123", so the toast can pair the message
        /// with a display name.
        /// </summary>
        private void CommandToasterTestBob3(string data)
        {
            ChatEventRecord chatEvent = ChatEventRecord.CreateDirectMsg("123", "Hey! Whats up"
                                                                                                 , TimeHelper.GetUtcNowUnixTimeInSeconds()
                                                                                                 , false);
            FriendRecord friend = new FriendRecord("123", "Terry");
            IxlaRiaInterface.DispatchSignalWithValues<ToasterShowSignal, ChatEventRecord, FriendRecord>(chatEvent, friend);
        }

        /// <summary>
        /// Same pairing as the chat toast, but with a system-internal record and a long body, for
        /// checking how a long system toast looks.
        /// </summary>
        private void CommandToasterSystemTest(string data)
        {
            ChatEventRecord chatEvent = ChatEventRecord.CreateIncomingSystemInternalMsg("123"
                                                                                                 , "System has ALL the things!  So many things!  Wow, do we have anything going on right now?  I am thinking about heading out to have a sandwich.  Do you want a green monkey?"
                                                                                                 , TimeHelper.GetUtcNowUnixTimeInSeconds());
            FriendRecord friend = new FriendRecord("123", "Terry");
            IxlaRiaInterface.DispatchSignalWithValues<ToasterShowSignal, ChatEventRecord, FriendRecord>(chatEvent, friend);
        }

        private void CommandConnectToMessagingService(string data)
        {
            // A real connect on the messaging service; Disconnect below is its counterpart.
            MessagingService.Connect();
        }

        private void CommandDisconnectFromMessagingService(string data)
        {
            MessagingService.Disconnect();
        }

        /// <summary>
        /// Recipient ids for the three direct-send commands, passed unchanged as the first argument
        /// of ChatService.SendMessage.
        /// </summary>
        private const string bob1 = "1000144199716";
        private const string bob2 = "1000142525266";
        private const string bob3 = "1000162967141";

        private void CommandTestSendMessageDirectBob1(string data)
        {
            IxlaRiaLog.Log("SendChat to bob1" + bob1);
            // Passes null as the third argument to SendMessage; the log line just before
            // concatenates the label and id with no separator.
            ChatService.SendMessage(bob1, "HEY BOB1: DIRECT MESSAGE", null);
        }

        private void CommandTestSendMessageDirectBob2(string data)
        {
            IxlaRiaLog.Log("SendChat to bob2" + bob2);
            ChatService.SendMessage(bob2, "HEY BOB2: DIRECT MESSAGE", null);
        }

        private void CommandTestSendMessageDirectBob3(string data)
        {
            IxlaRiaLog.Log("SendChat to bob3" + bob3);
            ChatService.SendMessage(bob3, "HEY BOB3: DIRECT MESSAGE", null);
        }

        private void ShowSocialButtonTest(string data)
        {
            // Show and Hide differ only in the SocialViewLayerAction carried by the visibility
            // parameters.
            IxlaRiaInterface.DispatchSignalWithValue<SocialButtonSetVisibilitySignal, SocialViewVisibilityParams>(new SocialViewVisibilityParams(SocialViewLayerAction.Show));
        }

        private void HideSocialButtonTest(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<SocialButtonSetVisibilitySignal, SocialViewVisibilityParams>(new SocialViewVisibilityParams(SocialViewLayerAction.Hide));
        }

        private void LogoutFromFacebookTest(string data)
        {
            // Only dispatches the logout-success signal. The Facebook group's Logout goes through
            // IxlaRiaWrapper instead.
            IxlaRiaInterface.DispatchSignal<LogoutFromFacebookSignalSuccessful>();
        }

        //Support for GOOGLE PLUS
        private void GoogleSignInTest(string data)
        {
            // Dispatch only; this class does no sign-in or sign-out work itself.
            IxlaRiaInterface.DispatchSignal<GoogleSignInSignal>();
        }

        private void GoogleSignOutTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<GoogleSignOutSignal>();
        }

        private void CommandReconnectToPresenceService(string data)
        {
            // Runs a coroutine that waits one second before reconnecting, so the command returns
            // at once.
            CoroutineRunner.StartCoroutine(StandaloneReconnectToPresenceServiceTestScript());
        }

        private void CommandConnectToFriendsNotificationTest(string data)
        {
            // Runs a coroutine that logs a banner, waits one second, then connects with
            // HandleFriendsNotificationCallback as the callback.
            CoroutineRunner.StartCoroutine(StandaloneConnectToFriendsNotificationServiceTestScript());
        }

        private void CommandCheckNetworkTest(string data)
        {
            // The gate response carries both outcomes as callbacks. Whichever one the gate handler
            // calls decides between a plain log and the network-not-available screen.
            SocialNetworkConnectionGateResponse response = new SocialNetworkConnectionGateResponse()
            {
                NetworkConnectedAction = CheckNetworkAvailable,
                NetworkNotConnectedAction = CheckNetworkNotAvailable
            };

            IxlaRiaInterface.DispatchSignalWithValue<SocialNetworkConnectionGateSignal, SocialNetworkConnectionGateResponse>(response);
        }

        private void CheckNetworkAvailable()
        {
            Debug.Log("### Network Available.\n");
        }

        private void CheckNetworkNotAvailable()
        {
            // Unlike the connected case, this path also shows the network-not-available screen
            // after logging.
            Debug.Log("### Network Not Available.\n");

            IxlaRiaInterface.DispatchSignal<ShowNetworkNotAvailableScreenSignal>();
        }

        private void CommandStartNameEntryTest(string data)
        {
            // The script requests the persona, displays the cached one, then opens the name entry
            // view, waiting half a second between steps.
            CoroutineRunner.StartCoroutine(StandaloneNameEntryTestScript());
        }

        private void CommandStartPersonaTest(string data)
        {
            CoroutineRunner.StartCoroutine(SimpleNimblePersonaTestScript());
        }
        private void CommandResetPersona(string data)
        {
            // Resets the persona name through the wrapper immediately, without a coroutine.
            IxlaRiaWrapper.Cheat_ResetPersonaName();
        }
        private void CommandDisplayCachedPersonaTest(string data)
        {
            // Waits one second after its banner before displaying the cached persona, and makes no
            // new request first.
            CoroutineRunner.StartCoroutine(SimpleNimbleDisplayCachedPersonaTestScript());
        }

        private void CommandShowIdentityInfo(string data)
        {
            // Identity info goes through the wrapper's display cheat rather than a signal.
            IxlaRiaWrapper.Cheat_DisplayIdentityInfo();
        }

        private void CommandSetCoppa(bool value, string data)
        {
            // Writes the toggle's new state straight to the static flag, replacing the value set
            // during registration when the config asked for automatic COPPA compliance.
            IxlaRiaUser.StaticIsCoppaCompliant = value;
        }

        private void CommandFetchInvites(string data)
        {
            // Fetch asks the wrapper to retrieve invitations; Show Invites only refreshes their
            // display.
            IxlaRiaWrapper.Cheat_FetchInvitations();
        }

        private void CommandShowInvites(string data)
        {
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        private void CommandFetchFriendsPresenceTest(string data)
        {
            // Starts the delayed fetch, shared by the Friends and Presence groups.
            CoroutineRunner.StartCoroutine(StartFetchFriendsPresenceTest());
        }

        private void CommandDisplayFriendsLog(string data)
        {
            // Refreshes the wrapper's friends display without fetching.
            IxlaRiaWrapper.Cheat_UpdateFriendsDisplay();
        }

        private void CommandShowAddFriends(string data)
        {
            // The add-friends screen takes no parameters, while the friends screen below needs
            // visibility parameters with Show.
            IxlaRiaInterface.DispatchSignal<FriendAddScreenShowSignal>();
        }

        private void CommandShowFriends(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenSetVisibilitySignal, SocialViewVisibilityParams>(new SocialViewVisibilityParams(SocialViewLayerAction.Show));
        }

        private void CommandBroadcastStatusOnline(string data)
        {
            // The three broadcast commands differ only in the status id passed to the wrapper.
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

        private void CommandFakeHeroesMetadata(string data)
        {
            HeroesTestMeta testMeta = new HeroesTestMeta();
            // The second argument asks JsonUtility for indented output; the resulting string is
            // logged and then dispatched unchanged as the presence metadata.
            string metaJson = JsonUtility.ToJson(testMeta, true);

            Debug.Log("Setting fake meta text to [" + metaJson + "]");

            IxlaRiaInterface.DispatchSignalWithValue<SocialPresenceSetCustomMetadataSignal, string>(metaJson);
        }

        private void PresenceSetOpponentOnline(string data)
        {
            // The id comes from CreateFakeFriendName(1), so it only matches a friend made by the
            // fake friend commands.
            IxlaRiaWrapper.Cheat_FakePresenceOnline(CreateFakeFriendName(1));
        }

        private void PresenceSetOpponentOffline(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceOffline(CreateFakeFriendName(1));
        }

        private void PresenceSetOpponentBusy(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceBusy(CreateFakeFriendName(1));
        }

        private void PresenceSetUnderAgeOpponentOnline(string data)
        {
            // Online and Offline here pass the same literal id and differ only in the status.
            IxlaRiaWrapper.Cheat_FakeUnderAgePresence("FakeChild_1", UserPresenceStandardStatusID.Online);
        }

        private void PresenceSetUnderAgeOpponentOffline(string data)
        {
            IxlaRiaWrapper.Cheat_FakeUnderAgePresence("FakeChild_1", UserPresenceStandardStatusID.Offline);
        }

        private void CommandCreateFakeFriends(string data)
        {
            int count = 0;
            // Only parsed input creates friends: empty or non-numeric data leaves count unused and
            // does nothing. The registered data are "10" through "200".
            if (int.TryParse(data, out count))
            {
                // Besides the count, this passes true for both booleans and empty strings for the
                // name and status, the baseline the single-friend variants below change.
                IxlaRiaWrapper.CreateFakeFriends(count, true, true, string.Empty, string.Empty);
            }
        }

        private void CommandCreateOfflineFriend(string data)
        {
            // Same as the baseline with a count of one, except that the last argument is the
            // offline status.
            IxlaRiaWrapper.CreateFakeFriends(1, true, true, string.Empty, UserPresenceStandardStatusID.Offline);
        }

        private void CommandClearFriends(string data)
        {
            IxlaRiaWrapper.Cheat_ClearFriends();
        }

        private void CommandCreateInvalidNameFriend(string data)
        {
            // Same as the baseline with a count of one, except that the name argument is a fixed
            // string of unusual characters instead of empty.
            IxlaRiaWrapper.CreateFakeFriends(1, true, true, " \uF600☃⅕⫻㏆", string.Empty);
        }

        private void CommandCreateUnderAgeFriend(string data)
        {
            // Differs from the baseline only in the first boolean being false.
            IxlaRiaWrapper.CreateFakeFriends(1, false, true, string.Empty, string.Empty);
        }

        private void CommandCreateFacebookFriend(string data)
        {
            // Differs from the baseline only in the second boolean being false.
            IxlaRiaWrapper.CreateFakeFriends(1, true, false, string.Empty, string.Empty);
        }

        private void CommandDeleteFriend(string data)
        {
            // Uses "1234" as both fields of the record passed to the remove screen signal.
            FriendRecord record = new FriendRecord("1234", "1234");
            IxlaRiaInterface.DispatchSignalWithValue<FriendRemoveScreenShowSignal, FriendRecord>(record);
        }

        private void CommandFriendEntryInvitationAdd(string data)
        {
            // Add and Remove dispatch the same signal type and differ only in the int value, 0
            // here and 1 below. Each then refreshes the invitations display so the change appears.
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(0);
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        private void CommandFriendEntryInvitationRemove(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(1);
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        private void CommandFBLoginTest(string data)
        {
            // Facebook login and logout go through the wrapper; Fake Logout in the Social group
            // only dispatches the success signal.
            IxlaRiaWrapper.LoginToFacebook();
        }

        private void CommandFBLogoutTest(string data)
        {
            IxlaRiaWrapper.LogoutOfFacebook();
        }

        private void CommandOpenDrateDorSignUpViewTest(string data)
        {
            // This command dispatches the login-view signal.
            IxlaRiaInterface.DispatchSignal<OpenDrateDorLoginViewSignal>();
        }

        private void CommandCheatEARegistrationResponse(string data)
        {
            // Forwards the data string unchanged, which is the response text chosen at
            // registration.
            IxlaRiaInterface.DispatchSignalWithValue<CheatTestRegistrationResponseSignal, string>(data);
        }

        private void CommandDrateDorRegisterTest(string data)
        {
            // Uses a fixed date of birth and the debug test email.
            DrateDorRegistrationData registrationData = new DrateDorRegistrationData()
            {
                UserDob = "1980-01-01",
                UserEmail = DrateDorDebugConstants.EA_ACCOUNT_TEST_EMAIL,
            };
            IxlaRiaInterface.DispatchSignalWithValue<InitiateDrateDorRegistrationSignal, DrateDorRegistrationData>(registrationData);
        }

        private void CommandDrateDorLoginWithCodeTest(string data)
        {
            // Pairs the debug test code with the debug test email.
            DrateDorLoginWithCodeData loginData = new DrateDorLoginWithCodeData()
            {
                AuthCode = DrateDorDebugConstants.EA_ACCOUNT_TEST_CODE,
                UserEmail = DrateDorDebugConstants.EA_ACCOUNT_TEST_EMAIL,
            };
            IxlaRiaInterface.DispatchSignalWithValue<LoginToDrateDorWithCodeSignal, DrateDorLoginWithCodeData>(loginData);
        }

        private void CommandDrateDorLoginWithPasswordTest(string data)
        {
            // Pairs the debug test email with the debug test password.
            DrateDorLoginWithPasswordData loginData = new DrateDorLoginWithPasswordData()
            {
                UserEmail = DrateDorDebugConstants.EA_ACCOUNT_TEST_EMAIL,
                AccountPassword = DrateDorDebugConstants.EA_ACCOUNT_TEST_PASSWORD,
            };
            IxlaRiaInterface.DispatchSignalWithValue<LoginToDrateDorWithPaswordSignal, DrateDorLoginWithPasswordData>(loginData);
        }

        private void CommandDrateDorResendCodeTest(string data)
        {
            // Only the email is needed to resend the code; the local name loginData holds resend
            // data.
            DrateDorRegistrationResendCodeData loginData = new DrateDorRegistrationResendCodeData()
            {
                UserEmail = DrateDorDebugConstants.EA_ACCOUNT_TEST_EMAIL,
            };
            IxlaRiaInterface.DispatchSignalWithValue<ResendDrateDorAuthorizeCodeSignal, DrateDorRegistrationResendCodeData>(loginData);
        }

        private void CommandDrateDorGetLoginStatus(string data)
        {
            // Asks the wrapper for the login state; any result is handled there, not here.
            IxlaRiaWrapper.GetDrateDorLoginState();
        }

        private void CommandDrateDorCloseAccountCreatedView(string data)
        {
            // Closes the account-created view through a cheat signal.
            IxlaRiaInterface.DispatchSignal<CheatCloseRegistrationSuccessViewSignal>();
        }

        private void ChallengeInvite(string data)
        {
            // Invites a fixed id with the empty ChallengeCallback, so nothing here reacts to the
            // reply.
            IxlaRiaInterface.DispatchSignalWithValues<ChallengeInviteSignal, string, Action<Command>>("1000122551824", ChallengeCallback);
        }

        private void ChallengeInviteInvalid(string data)
        {
            // Same dispatch as Invite Fake User but with a fixed id made of X characters.
            IxlaRiaInterface.DispatchSignalWithValues<ChallengeInviteSignal, string, Action<Command>>("XXXXXXXXXXXXXXXX", ChallengeCallback);
        }

        private void ChallengeShowScreenFaked(string data)
        {
            // The Count check guards the index into FriendRecords; with zero friends, index 0
            // would be out of range.
            if (IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                IxlaRiaInterface.DispatchSignalWithValue<ChallengeShowScreenSignal, FriendRecord>(IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0]);
            }
            else
            {
                IxlaRiaLog.LogError("Cheat : Can't show challenge screen as you have no friends.  Sad you!");
            }
        }

        private void ChallengeInviteFakeReceive(string data)
        {
            if (IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {

                // The fake invite appears to come from the first friend in the database, with
                // InviteToBattle, the strings "meta" and "invalid", and 0 passed to the event.
                NimbleService_ChallengeService.ChallengeEvent e = new NimbleService_ChallengeService.ChallengeEvent(
                                                                         IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId,
                                                                         ChallengeMessage.BuildChallengeMessage(NimbleChallengeMessage.InviteToBattle, "meta", "invalid"),
                                                                         0);
                
                IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(e);
                IxlaRiaLog.Log("Challenge Fake Receive");
            }
            else
            {
                IxlaRiaLog.LogError("Cheat : Can't be invited as you have no friends.  Sad you!");
            }
        }

        private void ChallengeInviteBadReceive(string data)
        {
            // Same message as Receive Fake Invite, but the sender is a fixed string of X
            // characters, so no friend check is needed.
            NimbleService_ChallengeService.ChallengeEvent e = new NimbleService_ChallengeService.ChallengeEvent("XXXXXXXXXXXXXXXX",
                                                                       ChallengeMessage.BuildChallengeMessage(NimbleChallengeMessage.InviteToBattle, "meta", "invalid"),
                                                                        0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(e);
        }

        private void ChallengeCallback(Command command)
        {

        }

        private void ChallengeAcceptFakeReceive(string data)
        {
            // The accept appears to come from ChallengeManager.CurrentPersonaID, so it lines up
            // with whatever challenge is current.
            NimbleService_ChallengeService.ChallengeEvent e = new NimbleService_ChallengeService.ChallengeEvent(ChallengeManager.CurrentPersonaID,
                                                                                                ChallengeMessage.BuildChallengeMessage(NimbleChallengeMessage.AcceptBattle, "meta", "invalid"),
                                                                                                0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(e);
        }

        private void ChallengeAcceptFakeAutoDecline(string data)
        {
            if (IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                // The first friend's persona id is used both for the local simulation and for the
                // outgoing auto-decline.
                string fakeFriendPersonaId = IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId;

                // The local simulation runs first, then the same id is passed to
                // SendAutoDeclineMessage with false.
                ChallengeManager.SimulateLocalAutoDeclineMessage(fakeFriendPersonaId);
                ChallengeManager.SendAutoDeclineMessage(fakeFriendPersonaId, false);
            }
            else
            {
                IxlaRiaLog.LogError("Cheat : Can't send fake auto decline as you have no friends.  Sad you!");
            }
        }

        private void ChallengeDeclineFakeReceive(string data)
        {
            // Built like the fake accept but with CancelBattle, so the decline comes from the
            // current persona id.
            NimbleService_ChallengeService.ChallengeEvent e = new NimbleService_ChallengeService.ChallengeEvent(ChallengeManager.CurrentPersonaID,
                                                                                                ChallengeMessage.BuildChallengeMessage(NimbleChallengeMessage.CancelBattle, "meta", "invalid"),
                                                                                                0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(e);
        }

        private void ChallengeFakeLocalMeta(string data)
        {
            // Sets the local player's metadata to a fixed marker string on the challenge manager.
            ChallengeManager.GameMetadataPlayer = "TEST_META";
        }

        private void ChallengeSetOpponentOnline(string data)
        {
            // Fakes presence for the challenge manager's current persona id rather than a
            // configured fake friend.
            IxlaRiaWrapper.Cheat_FakePresenceOnline(ChallengeManager.CurrentPersonaID);
        }

        private void ChallengeSetOpponentOffline(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceOffline(ChallengeManager.CurrentPersonaID);
        }

        private void ChallengeAccept(string data)
        {
            // Accept and Decline differ only in the signal type; both pass the empty callback.
            IxlaRiaInterface.DispatchSignalWithValue<ChallengeAcceptSignal, Action<Command>>(ChallengeCallback);
        }

        private void ChallengeDecline(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<ChallengeDeclineSignal, Action<Command>>(ChallengeCallback);
        }

        private void FakePersonaConflict(string data)
        {
            // Triggers a fake persona conflict through a signal, with no parameters.
            IxlaRiaInterface.DispatchSignal<IdentityFakeConflictSignal>();
        }

        private void ShowIdentitySettingsScreen(string data)
        {
            // Settings and reconciliation screens are shown through visibility signals with Show.
            IxlaRiaInterface.DispatchSignalWithValue<IdentitySettingsSetVisibilitySignal, SocialViewVisibilityParams>(new SocialViewVisibilityParams(SocialViewLayerAction.Show));
        }

        private void ShowIdentityReconciliationScreen(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<IdentityPersonaConflictResolverSetVisibilitySignal, SocialViewVisibilityParams>(new SocialViewVisibilityParams(SocialViewLayerAction.Show));
        }

        //----------------------------------------------------
        #region PersonaTests
        private IEnumerator StandaloneNameEntryTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            // The banner lines only mark the start of the script in the log.
            Debug.Log("IxlaRiaTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            Debug.Log("@@@@@ NimbleTest: Grabbing current persona.");
            // The request and the display are separated by a fixed half-second wait, not a
            // completion callback, so a slower reply can leave the display showing an older cached
            // persona.
            IxlaRiaWrapper.RequestPersona();
            yield return new WaitForSeconds(0.5f);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.Cheat_DisplayCachedPersona();
            yield return new WaitForSeconds(0.5f);

            // The name entry view opens only after both waits, about one second after the command.
            IxlaRiaInterface.DispatchSignalWithValue<NameEntrySetVisibilitySignal, SocialViewVisibilityParams>(new SocialViewVisibilityParams(SocialViewLayerAction.Show));
        }

        private IEnumerator SimpleNimblePersonaTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("IxlaRiaTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            Debug.Log("@@@@@ NimbleTest: Grabbing current persona.");
            IxlaRiaWrapper.RequestPersona();
            // Same sequence as the name entry script but with one-second waits and no view opened
            // at the end.
            yield return new WaitForSeconds(1.0f);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.Cheat_DisplayCachedPersona();
            yield return new WaitForSeconds(1.0f);
        }

        private IEnumerator SimpleNimbleDisplayCachedPersonaTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("NimbleTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            // Waits one second after the banner, then only displays what is cached.
            yield return new WaitForSeconds(1.0f);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.Cheat_DisplayCachedPersona();
        }
        #endregion

        //----------------------------------------------------
        #region PresenceTests
        private IEnumerator StandaloneReconnectToPresenceServiceTestScript()
        {
            // The one-second delay comes before the reconnect, so the command returns at once and
            // the reconnect follows.
            yield return new WaitForSeconds(1f);

            IxlaRiaLog.Log("=> Connect to Presence Service ");
            IxlaRiaWrapper.Cheat_ReconnectToNimblePresenceService();
        }

        private IEnumerator StandaloneConnectToFriendsNotificationServiceTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("NimbleTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            yield return new WaitForSeconds(1f);

            IxlaRiaLog.Log("=> Connect to and set callback for the Friends Notification Service in IxlaRiaTestMain");
            // Passes HandleFriendsNotificationCallback, so notifications received after this are
            // logged by that method.
            IxlaRiaWrapper.Cheat_ConnectToFriendsNotificationService(HandleFriendsNotificationCallback);
        }

        private IEnumerator StartFetchFriendsPresenceTest()
        {
            yield return new WaitForSeconds(1f);

            // Passes 0 and 10 to the sorted fetch after a one-second wait.
            IxlaRiaWrapper.Cheat_FetchFriendsListSortedByPresence(0, 10);
        }

        //Friends Notification event handling
        public void HandleFriendsNotificationCallback(FriendsNotification notification)
        {
            // Logs the sender display name, persona id and notification type of each notification
            // received.
            IxlaRiaLog.Log("Received notification: " + notification.fromDisplayName + ", " + notification.fromPersonaId + ", " + notification.type.ToString());
        }

        #endregion

        //----------------------------------------------------
        #region Messaging

        private int ReceiveMessageCount = 0;
        /// <summary>
        /// FakeMessageIndex only grows, and its parity picks the time offset in ReceiveMessage.
        /// ReceiveMessageCount, declared above it, wraps through 0, 1, 2 and picks the message
        /// slot; it is shared by all three fake chat handlers.
        /// </summary>
        private int FakeMessageIndex = 0;
        private void ReceiveMessage(string data)
        {
            //Ugly sorting trick
            int forward = FakeMessageIndex % 2 == 0 ? 0 : -1;
            // Even indexes keep offset 0, and odd ones get -1 times Random.Range(5, 10), which for
            // ints is 5 to 9. For example, index 1 with a roll of 7 gives -7, so that message is
            // stamped seven seconds in the past.
            forward *= UnityEngine.Random.Range(5, 10);
            long time = TimeHelper.GetUtcNowUnixTimeInSeconds() + forward;
            ChatEventRecord[] messages = new ChatEventRecord[3];
            // All three messages are built on every call, but only the one at ReceiveMessageCount
            // is sent; each body carries the index, time and offset for checking sort order.
            messages[0] = ChatEventRecord.CreateDirectMsg(CreateFakeFriendName(1), FakeMessageIndex + " Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write. time " + time + " offset " + forward, time, false);
            messages[1] = ChatEventRecord.CreateDirectMsg(CreateFakeFriendName(2), FakeMessageIndex + " This is a short line fo text. time " + time + " offset " + forward, time, false);
            messages[2] = ChatEventRecord.CreateDirectMsg(CreateFakeFriendName(3), FakeMessageIndex + " Sweet Bananas I can't beleive that...... time " + time + " offset " + forward, time, false);

            // Sends the chosen message with true; ReceiveSystemMessage sends its records with
            // false.
            IxlaRiaInterface.DispatchSignalWithValues<OnChatMessageReceivedSignal, ChatEventRecord, bool>(messages[ReceiveMessageCount], true);
            IxlaRiaLog.Log("message cnt: " + ReceiveMessageCount);
            IxlaRiaLog.Log("message: " + messages[ReceiveMessageCount].Message);
            ++FakeMessageIndex;
            ++ReceiveMessageCount;
            // After the third message the counter becomes 3 and is reset, so calls cycle 0, 1, 2,
            // 0.
            if (ReceiveMessageCount > 2)
            {
                ReceiveMessageCount = 0;
            }
        }

        private void ReceiveFakeFriendMessage(string data)
        {
            if (IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                string fakeFriendPersonaId = IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId;

                ChatEventRecord[] messages = new ChatEventRecord[3];
                messages[0] = ChatEventRecord.CreateDirectMsg(fakeFriendPersonaId, "Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write.", 12334, false);
                messages[1] = ChatEventRecord.CreateDirectMsg(fakeFriendPersonaId, "This is a short line of text.", 1233444, false);
                messages[2] = ChatEventRecord.CreateDirectMsg(fakeFriendPersonaId, "Sweet Bananas I can't beleive that.....", 12334444, false);


                // Reads the shared counter without advancing it, so repeated use sends the same
                // slot until ReceiveMessage or ReceiveSystemMessage moves it on. The three
                // timestamps are fixed values, not the current time.
                IxlaRiaInterface.DispatchSignalWithValues<OnChatMessageReceivedSignal, ChatEventRecord, bool>(messages[ReceiveMessageCount], true);
            }
            else
            {
                IxlaRiaLog.LogError("Cheat : Can't get fake message as you have no friends.  Sad you!");
            }
        }

        private void ReceiveSystemMessage(string data)
        {
            ChatEventRecord[] messages = new ChatEventRecord[3];
            messages[0] = ChatEventRecord.CreateIncomingSystemInternalMsg(CreateFakeFriendName(1), "Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write."
                                                                                     , TimeHelper.GetUtcNowUnixTimeInSeconds());

            messages[1] = ChatEventRecord.CreateIncomingSystemInternalMsg(CreateFakeFriendName(2), "This is a short line of text."
                                                                                     , TimeHelper.GetUtcNowUnixTimeInSeconds());
            messages[2] = ChatEventRecord.CreateIncomingSystemInternalMsg(CreateFakeFriendName(3), "Sweet Bananas I can't beleive that....."
                                                                                     , TimeHelper.GetUtcNowUnixTimeInSeconds());

            // Advances the shared counter but not FakeMessageIndex, and stamps all three records
            // with the current time.
            IxlaRiaInterface.DispatchSignalWithValues<OnChatMessageReceivedSignal, ChatEventRecord, bool>(messages[ReceiveMessageCount], false);
            IxlaRiaLog.Log("message cnt: " + ReceiveMessageCount);
            IxlaRiaLog.Log("message: " + messages[ReceiveMessageCount].Message);
            ++ReceiveMessageCount;
            if (ReceiveMessageCount > 2)
            {
                ReceiveMessageCount = 0;
            }
        }

        private string CreateFakeFriendName(int index)
        {
            // The index is appended to the configured prefix, so index 2 gives the prefix followed
            // by "2".
            return IxlaRiaConfig.Get(GeneralConfigKey.FakeFriendNamePrefix) + index;
        }
        #endregion

        //----------------------------------------------------
        #region Inbox Messages

        private void CommandFetchInboxMessages(string data)
        {
            // Fetching is requested by signal; the other inbox commands mostly go through the
            // wrapper.
            IxlaRiaInterface.DispatchSignal<InboxFetchMessagesSignal>();
        }

        private void CommandCreateInboxPlainText(string data)
        {
            // One plain text message, with empty strings for all six action fields.
            IxlaRiaWrapper.Cheat_CreateFakeInboxMessages(1, InboxMessageFormat.BasicText, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }
        private void CommandCreateInboxURL(string data)
        {
            // One message with the open URL action type, passing a label and a web address.
            IxlaRiaWrapper.Cheat_CreateFakeInboxMessages(1, InboxMessageFormat.BasicAction, InboxMessageActionTypes.ActionOpenURL, "Show Me More", "http://www.google.com", string.Empty, string.Empty, string.Empty);
        }
        private void CommandCreateInboxDeeplink(string data)
        {
            // One message with the deeplink action type, passing a label and a store deeplink
            // string.
            IxlaRiaWrapper.Cheat_CreateFakeInboxMessages(1, InboxMessageFormat.BasicAction, InboxMessageActionTypes.ActionDeeplink, "Take Me There", "store:lemantank", string.Empty, string.Empty, string.Empty);
        }
        private void CommandCreateInboxClaimReward(string data)
        {
            // One claim message, passing strings for the label, a claim id, the reward text, a
            // category and an image file name.
            IxlaRiaWrapper.Cheat_CreateFakeInboxMessages(1, InboxMessageFormat.BasicClaim, InboxMessageActionTypes.ActionClaimReward, "Gimme", "claim123456", "100 Gems", "feature", "store_gem_4_banner.png");
        }

        private void CommandCreateInboxMalformed(string data)
        {
            // Creates one malformed message through a separate wrapper cheat.
            IxlaRiaWrapper.Cheat_CreateMalformedInboxMessages(1);
        }


        private void CommandInboxClaimMessage(string data)
        {
        }

        private void CommandListInboxMessagesJson(string data)
        {
            // Shows the inbox as JSON through the wrapper's display cheat.
            IxlaRiaWrapper.Cheat_UpdateInboxJsonDisplay();
        }

        private void CommandRemoveFirstInboxMessage(string data)
        {
            // Removes the first message through the wrapper, while Clear Messages uses a signal.
            IxlaRiaWrapper.Cheat_RemoveFirstInboxMessage();
        }

        private void CommandShowInboxView(string data)
        {
            IxlaRiaInterface.DispatchSignal<InboxShowViewSignal>();
        }

        private void CommandClearAllInboxMessages(string data)
        {
            IxlaRiaInterface.DispatchSignal<InboxClearInboxMessagesSignal>();
        }
        #endregion

        //-----------------------------------------------
        #region Crashes

        private void CommandCrashGame(string data)
        {
            // Starts the recursion below at 0.
            Crash(0);
        }

        private void Crash(int i)
        {
            // The post-increment passes the unchanged value each time, and there is no base case,
            // so the method calls itself until the call stack is exhausted.
            Crash(i++);
        }

        private void CommandDoException(string data)
        {
            // Nothing here catches this, so it propagates to whatever invoked the command.
            throw new Exception("IxlaRia Custom Exception");
        }
        #endregion
        //-----------------------------------------------
    }
}
