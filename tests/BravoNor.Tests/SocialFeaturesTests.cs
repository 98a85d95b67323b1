using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using BravoNor.Social;
using IxlaRia;
using Newtonsoft.Json.Linq;
using NimbleCommands;
using ProtoBuf.Meta;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// The social features as the game's start brings them up, against the Nimble stand-in (and the
	/// game server stand-in for a challenge's match); the tests play the other players of the
	/// service and the accounts on the device.
	/// </summary>
	public class SocialFeaturesTests : ServerScene, IDisposable
	{
		/// <summary>
		/// Prefix that Find, Click, Type and Text put before their paths, so the social views are
		/// addressed relative to AntViewRoot under the IxlaRia interface's clone.
		/// </summary>
		const string Root = "ApplicationRoot/IxlaRiaInterface(Clone)/AntViewRoot/";
		/// <summary>
		/// Every message logged during the test, in arrival order. Assertions search it, MailedCode
		/// parses codes out of it, and one test clears it just before a restart so that only later
		/// lines count.
		/// </summary>
		readonly List<string> log = new List<string>();
		/// <summary>
		/// Only messages logged as LogType.Exception. Dispose asserts this is empty, so an
		/// exception logged anywhere during the run fails the test even when every assertion
		/// passed.
		/// </summary>
		readonly List<string> exceptions = new List<string>();
		/// <summary>
		/// Set by Start, or created directly in the Game Center test. Helpers that dispatch through
		/// it need one of those to have run first.
		/// </summary>
		IxlaRiaInterface ixlaRia;
		/// <summary>
		/// The player's own persona id, read once the boot flow is done. It is the invite target,
		/// the chat recipient and the key for reading the player's own presence from the world.
		/// </summary>
		string me;

		public SocialFeaturesTests()
		{
			// Set before the host starts, so the boot flow sees it from the first frame; Dispose
			// clears it again.
			Environment.SetEnvironmentVariable("NIMBLE_BIRTHDATE", "1990-01-01");
			UnityEngine.Application.logMessageReceived += OnLog;
		}

		/// <summary>
		/// Handler for Application.logMessageReceived. The stack trace is dropped and only the
		/// message text is kept.
		/// </summary>
		void OnLog(string message, string stackTrace, LogType type)
		{
			log.Add(message);
			if (type == LogType.Exception)
			{
				exceptions.Add(message);
			}
		}

		/// <summary>
		/// Because the class lists IDisposable again, xUnit's call through the interface reaches
		/// this method rather than ServerScene's, and the method then chains to base.Dispose
		/// itself.
		/// </summary>
		public new void Dispose()
		{
			// Unhooked first, so the teardown's own logging does not land in the lists.
			UnityEngine.Application.logMessageReceived -= OnLog;
			Environment.SetEnvironmentVariable("NIMBLE_BIRTHDATE", null);
			// Both variables are process-wide and a test may leave them set, so they are cleared
			// for the next test.
			Environment.SetEnvironmentVariable("UNITY_REACHABILITY", null);
			// The Play Games platform instance outlives the test, and tests set its local account.
			// Signing out and nulling the account returns it to the signed-out state that the
			// first Google sign-in of a test expects to fail.
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
			((GooglePlayGames.PlayGamesLocalUser)GooglePlayGames.PlayGamesPlatform.Instance.localUser).account = null;
			// Social.Active and the Facebook wrapper's flag are static, so they are reset here as
			// well.
			UnityEngine.Social.Active = null;
			NimbleFacebookWrapper.isLoggedIn = false;
			base.Dispose();
			// Asserted only after all the cleanup, so a failure here cannot leave the static state
			// dirty for the next test.
			Assert.Empty(exceptions);
		}

		static NimbleBridgeWorld World { get { return NimbleBridgeRuntime.World; } }

		/// <summary>
		/// Resolves T from the injection binder of the context held by ApplicationRoot's AppRoot
		/// component. It looks the root up on every call, so after a restart it finds the new root,
		/// but it works only while a root exists.
		/// </summary>
		static T App<T>()
		{
			return ((BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<AppRoot>().context).injectionBinder.GetInstance<T>();
		}

		/// <summary>
		/// Cast to HeroesSocialService; this throws InvalidCastException if the binder returns
		/// another implementation.
		/// </summary>
		static HeroesSocialService SocialService { get { return (HeroesSocialService)App<SocialService>(); } }

		/// <summary>The host's start, until the social boot flow is done.</summary>
		void Start()
		{
			// The listener is added only after StartHost returns, so the wait below succeeds only
			// if the bootstrap finishes on a later frame.
			ixlaRia = SocialFrameworkTests.StartHost();
			var done = false;
			ixlaRia.GetSignal<BootstrapDoneSignal>().AddListener(() => done = true);
			// RunUntil returns false if the condition is still unmet at its bound, which fails the
			// assert instead of hanging the test.
			Assert.True(EngineLoop.RunUntil(() => done, 200));
			// A few extra frames let the boot listeners' follow-up work run before the persona is
			// read.
			EngineLoop.RunFrames(5);
			me = World.Nexus.GetPersona().personaId;
		}

		/// <summary>
		/// Returns null when nothing is at the path. Click turns that into an assertion message,
		/// while Type and Text throw NullReferenceException.
		/// </summary>
		static GameObject Find(string path)
		{
			return GameObject.Find(Root + path);
		}

		static void Click(string path)
		{
			// EventSystem.Click returns false when nothing takes the click. Five frames follow so
			// the opened or closed views exist before the next lookup.
			Assert.True(EventSystem.Click(Find(path)), "nothing to click at " + path);
			EngineLoop.RunFrames(5);
		}

		static void Type(string path, string text)
		{
			// Typing goes through the field's character handling. In the name-entry test, "An#n_1"
			// typed here ends as "Ann_1".
			Find(path).GetComponent<InputField>().Type(text);
		}

		static string Text(string path)
		{
			// Reads only UnityEngine.UI.Text; TextMeshPro labels are read directly in the tests.
			return Find(path).GetComponent<Text>().text;
		}

		static string Presence(string state, bool coppa = true)
		{
			// Builds the serialized presence that the world publishes and that
			// UserPresenceMessage.Deserialize reads back. It carries a state, a COPPA flag that is
			// true unless passed, and a fixed IxlaRia version.
			return new UserPresenceMessage(new Dictionary<string, object> { { UserPresenceMessageID.STATE, state }, { UserPresenceMessageID.ISCOPPACOMPLIANT, coppa }, { UserPresenceMessageID.IXLARIAVERSION, "1.0.1" } }).Serialize();
		}

		/// <summary>Another player who is the player's friend, online; the friends are fetched again.</summary>
		string Friend(string name)
		{
			// The friend invites and the player accepts, both directly in the world, then Online
			// presence is published. The client refetches with a presence subscription and gets
			// ten frames. A null name leaves the persona with Nimble's default name, and the
			// persona id is returned.
			var friend = World.Nexus.Join(name).personaId;
			World.Friends.Invite(friend, me);
			World.Friends.Accept(me, friend);
			World.Presence.Publish(friend, Presence(UserPresenceStandardStatusID.Online));
			ixlaRia.DispatchSignal<FriendsFetchWithPresenceSubscribeSignal>();
			EngineLoop.RunFrames(10);
			return friend;
		}

		[Fact]
		public void FriendsMenuListsInvitationsAndFriendsAcceptsDeclinesAndAdds()
		{
			Start();
			var ann = World.Nexus.Join("Ann").personaId;
			var cid = World.Nexus.Join("Cid").personaId;
			var bob = World.Nexus.Join("Bob").personaId;
			World.Friends.Invite(ann, me);
			World.Friends.Invite(cid, me);
			// Receives each value of the invite count. It is subscribed before the fetch so the
			// fetch's own count is recorded too.
			var invites = new List<int>();
			ixlaRia.GetSignalWithParam<OnNumberOfInvitesChangedSignal, int>().AddListener(invites.Add);
			ixlaRia.DispatchSignal<FriendsFetchInvitesSignal>();
			EngineLoop.RunFrames(5);

			// The bottom HUD's chat button opens the friends menu.
			Assert.True(EventSystem.Click(GameObject.Find("ApplicationRoot/TopHUD/BottomHUD/ChatButton")));
			EngineLoop.RunFrames(5);
			// Ann's and Cid's invitations are listed, and the names are sorted because the list
			// order is not asserted.
			var entries = Find("MenuFriends(Clone)/InvitationsList").GetComponentsInChildren<FriendInvitationEntryView>();
			Assert.Equal(new[] { "Ann", "Cid" }, entries.Select(e => e.NameText.text).OrderBy(n => n));
			EventSystem.Click(entries.First(e => e.NameText.text == "Ann").AcceptButton.gameObject);
			EngineLoop.RunFrames(10);
			// After Ann is accepted, Cid's invitation is the only entry left, so
			// GetComponentInChildren picks it to decline.
			EventSystem.Click(Find("MenuFriends(Clone)/InvitationsList").GetComponentInChildren<FriendInvitationEntryView>().DeclineButton.gameObject);
			EngineLoop.RunFrames(10);

			// The counts come from the fetch (two invitations), the accept (one left) and the
			// decline (none left).
			Assert.Equal(new[] { 2, 1, 0 }, invites);
			Assert.Null(Find("MenuFriends(Clone)/InvitationsList/MenuInboundInvite(Clone)"));
			// Ann is in the offline list because no presence was published for her; the status
			// text reads none online out of one friend.
			Assert.Equal("Ann", Text("MenuFriends(Clone)/OfflineList/FriendListItem(Clone)/NameText"));
			Assert.Equal("0/1", Text("MenuFriends(Clone)/FriendsStatusText"));

			Click("MenuFriends(Clone)/AddFriendButton");
			Type("MenuAddFriend(Clone)/NameInput", "Nobody");
			Click("MenuAddFriend(Clone)/AddButton");
			// "Nobody" never joined the world, so the lookup fails and the status text shows that
			// error key.
			Assert.Equal("PersonaNameInvalid", Text("MenuAddFriend(Clone)/StatusText"));
			Find("MenuAddFriend(Clone)/NameInput").GetComponent<InputField>().text = "Bob";
			Click("MenuAddFriend(Clone)/AddButton");
			// Bob joined, so the invite is sent and the dialog closes.
			Assert.Null(Find("MenuAddFriend(Clone)"));
			// Bob accepts the player's outgoing invite in the world. The refetch that follows must
			// then return both Ann and Bob.
			World.Friends.Accept(bob, me);

			ixlaRia.DispatchSignal<FriendsFetchWithPresenceSubscribeSignal>();
			EngineLoop.RunFrames(10);
			// Both sides are sorted, since the database order is not part of the check.
			Assert.Equal(new[] { ann, bob }.OrderBy(p => p), IxlaRiaWrapper.Instance.GetFriendsDatabase().FriendRecords.Select(f => f.PersonaId).OrderBy(p => p));
		}

		/// <summary>A friend still has Nimble's default name, so the menu waits for the names.</summary>
		[Fact]
		public void TheChatIconTappedTwiceWhileTheFriendsNamesAreAskedForOpensOneFriendsMenu()
		{
			Start();
			// A null name keeps Nimble's default name, which makes the menu wait for names while
			// both taps land before any frame runs.
			Friend(null);
			var chatIcon = GameObject.Find("ApplicationRoot/TopHUD/ChatIcon");
			EventSystem.Click(chatIcon);
			EventSystem.Click(chatIcon);
			EngineLoop.RunFrames(10);
			// Two taps must still yield one FriendsMenuView in the whole scene.
			Assert.Single(UnityEngine.Object.FindObjectsOfType<FriendsMenuView>());
		}

		[Fact]
		public void EscapeClosesTheTopSocialScreenAndNotTheOneBelow()
		{
			Start();
			// The top HUD's ChatIcon opens the same friends menu as the bottom HUD's chat button.
			Assert.True(EventSystem.Click(GameObject.Find("ApplicationRoot/TopHUD/ChatIcon")));
			EngineLoop.RunFrames(5);
			Click("MenuFriends(Clone)/AddFriendButton");
			// Escape must remove only the add-friend menu opened on top, leaving the friends menu.
			Input.PressKey(KeyCode.Escape);
			EngineLoop.RunFrames(5);
			Assert.Null(Find("MenuAddFriend(Clone)"));
			Assert.NotNull(Find("MenuFriends(Clone)"));
		}

		[Fact]
		public void AFriendsProfileOpenedFromTheChatRemovesTheFriend()
		{
			Start();
			// Friend published Online presence, so Ann's entry is in the online list that the chat
			// button is clicked from.
			Friend("Ann");
			SocialService.SetFriendsListVisibility(SocialViewLayerAction.Show);
			EngineLoop.RunFrames(5);
			Click("MenuFriends(Clone)/OnlineList/FriendListItem(Clone)/ChatButton");
			Click("PlayerChatPrefab(Clone)/ProfileButton");
			Assert.Equal("Ann", Find("PlayerProfilePrefab(Clone)/ProfileTitleText").GetComponent<TMPro.TextMeshProUGUI>().text);
			Click("PlayerProfilePrefab(Clone)/RemoveButton");
			Click("MenuRemoveFriend(Clone)/RemoveButton");

			Assert.Null(Find("PlayerProfilePrefab(Clone)"));
			Assert.Null(Find("MenuFriends(Clone)/OnlineList/FriendListItem(Clone)"));
			// A refetch must come back empty, showing that the removal reached the world and not
			// only the views.
			ixlaRia.DispatchSignal<FriendsFetchWithPresenceSubscribeSignal>();
			EngineLoop.RunFrames(10);
			Assert.Empty(IxlaRiaWrapper.Instance.GetFriendsDatabase().FriendRecords);
		}

		[Fact]
		public void ChatSendsTheValidatedMessageIntoTheChannelAndCountsTheFriendsUnreadOnceSubscribed()
		{
			Start();
			var ann = Friend("Ann");
			SocialService.SetFriendsListVisibility(SocialViewLayerAction.Show);
			EngineLoop.RunFrames(5);
			Click("MenuFriends(Clone)/OnlineList/FriendListItem(Clone)/ChatButton");
			// The text ends in a surrogate pair, which the chat validator rejects half by half, as
			// the validator test asserts; only "hi" may be sent.
			Type("PlayerChatPrefab(Clone)/MessageInput", "hi\ud83d\ude00");
			Click("PlayerChatPrefab(Clone)/SubmitButton");
			EngineLoop.RunFrames(10);

			var record = IxlaRiaWrapper.Instance.GetFriendsDatabase().GetRecordForPersonaId(ann);
			string[] history = null;
			// The callback sets the history, so history stays null if it never runs and the
			// equality check fails.
			record.ChatChannel.FetchMessageHistory(10, (c, messages, e) => history = messages.Select(m => ((NimbleBridge_ChatMessage)m).GetText()).ToArray());
			EngineLoop.RunFrames(2);
			Assert.Equal(new[] { "hi" }, history);
			Assert.Contains(Find("PlayerChatPrefab(Clone)/MessagesContainer").GetComponentsInChildren<TextMessageView>(), m => m.MessageText.text == "hi");
			Click("PlayerChatPrefab(Clone)/CloseButton");

			var bob = Friend("Bob");
			// Bob is made offline before he opens a chat and posts, so his message arrives while
			// his presence is offline.
			World.Presence.Publish(bob, Presence(UserPresenceStandardStatusID.Offline));
			EngineLoop.RunFrames(5);
			var channel = World.Messaging.OpenChat(bob, new List<string> { me });
			EngineLoop.RunFrames(10);
			channel.Post(bob, new NimbleBridge_ChatMessage("yo"));
			EngineLoop.RunFrames(5);
			// While Bob is offline, his message is not counted as unread.
			Assert.Equal(0, SocialService.GetChatUnreadMessageCount());
			var unread = new List<ChatLog>();
			// Subscribed before Bob comes online, so this catches the chat log signalled once his
			// presence turns Online.
			App<OnChatMessageSignal>().AddListener(unread.Add);
			World.Presence.Publish(bob, Presence(UserPresenceStandardStatusID.Online));
			EngineLoop.RunFrames(10);
			Assert.Equal(1, SocialService.GetChatUnreadMessageCount());
			// The last signalled log holds exactly Bob's one message.
			Assert.Equal("yo", unread.Last().Log.Single().Message);
		}

		/// <summary>
		/// The debug menu's Identity entry opens the Carrot menu: a group opened, its cheat run
		/// (the inbox shows), Back goes up, Close removes it.
		/// </summary>
		[Fact]
		public void TheDebugMenusSocialCheatMenuOpensAGroupAndRunsItsCheat()
		{
			Start();
			const string menu = "ApplicationRoot/AntViewHeroes(Clone)/CheatMenu";
			// A local click helper that waits two frames instead of Click's five, and takes full
			// paths outside Root.
			Action<string> tap = path =>
			{
				Assert.True(EventSystem.Click(GameObject.Find(path)), "nothing to click at " + path);
				EngineLoop.RunFrames(2);
			};
			// The back-quote key opens the debug menu.
			Input.PressKey(KeyCode.BackQuote);
			EngineLoop.RunFrames(2);
			tap("ApplicationRoot/DebugMenu/Menu Level Debug Scroll Rect/ViewPort/Panel/Identity");
			tap("ApplicationRoot/DebugMenu/Menu Level Identity Scroll Rect/ViewPort/Panel/Social cheat menu");

			// Opening the Inbox group and running its cheat shows the inbox view.
			tap(menu + "/Inbox");
			tap(menu + "/Show Inbox View");
			Assert.NotNull(Find("InboxListPrefab(Clone)"));
			tap(menu + "/Back");
			// Back returns to the top level, where the group's label is "Inbox >".
			Assert.Equal("Inbox >", GameObject.Find(menu + "/Inbox").GetComponentInChildren<Text>().text);
			tap(menu + "/Close");
			Assert.Null(GameObject.Find(menu));
		}

		[Fact]
		public void AScreenTransitionSendsTheScreensPresence()
		{
			Start();
			// Waits for the landing screen before the bottom HUD's collection button is clicked.
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find("ApplicationRoot/LandingScreen") != null, 600, 5));

			Assert.True(EventSystem.Click(GameObject.Find("ApplicationRoot/TopHUD/BottomHUD/CollectionButton")));

			// The player's own presence, read back from the world, must reach the COLLECTION
			// state.
			Assert.True(EngineLoop.RunUntil(() => UserPresenceMessage.Deserialize(World.Presence.StatusOf(me)).State == "COLLECTION", 100, 5));
		}

		[Fact]
		public void PresenceBroadcastsOnlineAfterCoppaOfflineOnPauseWithTheGamesMetadataAndHearsFriends()
		{
			Start();
			// Friend makes Ann a friend, so her later presence change reaches the client's friend
			// record.
			var ann = Friend("Ann");
			Func<UserPresenceMessage> mine = () => UserPresenceMessage.Deserialize(World.Presence.StatusOf(me));
			// After the boot the player's presence is Online and marked COPPA compliant.
			Assert.Equal(UserPresenceStandardStatusID.Online, mine().State);
			Assert.True(mine().IsCoppaCompliant);

			// The custom metadata is set first so the pause's Offline broadcast must already carry
			// it.
			App<BravoNor.Social.SocialPresenceSetCustomMetadataSignal>().Dispatch("deck:plants");
			// Pausing must broadcast Offline, and resuming must broadcast Online again.
			EngineLoop.Broadcast("OnApplicationPause", true);
			EngineLoop.RunFrames(5);
			Assert.Equal(UserPresenceStandardStatusID.Offline, mine().State);
			Assert.Equal("deck:plants", mine().GameCustom);
			EngineLoop.Broadcast("OnApplicationPause", false);
			EngineLoop.RunFrames(5);
			Assert.Equal(UserPresenceStandardStatusID.Online, mine().State);

			// A presence published by a friend must update her record: Busy, and not challengeable
			// while busy.
			World.Presence.Publish(ann, Presence(UserPresenceStandardStatusID.Busy));
			EngineLoop.RunFrames(5);
			var annRecord = IxlaRiaWrapper.Instance.GetFriendsDatabase().GetRecordForPersonaId(ann);
			Assert.Equal(UserPresenceStandardStatusID.Busy, annRecord.PresenceStatus.StatusID);
			Assert.False(annRecord.PresenceStatus.Challengeable);
		}

		[Fact]
		public void InboxFetchesShowsPassesTheActionToTheGameDeletesAndClears()
		{
			Start();
			// Two mails are sent: an action message with a title, a body and a ClaimReward action
			// carrying data pack:1, and a text message with only the title "News".
			World.Inbox.Mail("Heroes", "{\"Format\":\"BasicAction\",\"Text\":{\"Fields\":[{\"Key\":\"title\",\"Value\":\"Gift\"},{\"Key\":\"body\",\"Value\":\"A pack for you\"}]},\"Actions\":[{\"Type\":\"ClaimReward\",\"Label\":\"Claim\",\"Data\":\"pack:1\"}]}");
			World.Inbox.Mail("Heroes", "{\"Format\":\"BasicText\",\"Text\":{\"Fields\":[{\"Key\":\"title\",\"Value\":\"News\"}]}}");
			ixlaRia.DispatchSignal<InboxFetchMessagesSignal>();
			EngineLoop.RunFrames(5);
			ixlaRia.DispatchSignal<InboxShowViewSignal>();
			EngineLoop.RunFrames(5);
			var passed = new List<string>();
			// Each key passed with an action is recorded together with the action's type and data.
			ixlaRia.GetSignalWithParams<SocialInboxActionPassToGameSignal, string, InboxAction>().AddListener((key, action) => passed.Add(key + " " + action.Type + " " + action.Data));

			Assert.Equal("News", Text("InboxListPrefab(Clone)/MessagesContainer/InboxMessagePlaintext(Clone)/TitleText"));
			Assert.Equal("A pack for you", Text("InboxListPrefab(Clone)/MessagesContainer/InboxMessagePlainAction(Clone)/MessageText"));
			Click("InboxListPrefab(Clone)/MessagesContainer/InboxMessagePlainAction(Clone)/ActionButton");
			var inbox = IxlaRiaWrapper.Instance.GetInboxDatabase();
			var gift = inbox.InboxRecords.Single(r => r.Content.Format == InboxMessageFormat.BasicAction);
			// The key passed to the game is the message's id in the client's inbox database.
			Assert.Equal(new[] { gift.MessageId + " ClaimReward pack:1" }, passed);

			// Deleting one record must remove that message's view.
			ixlaRia.DispatchSignalWithValue<InboxDeleteMessageSignal, InboxRecord>(gift);
			EngineLoop.RunFrames(5);
			Assert.Null(Find("InboxListPrefab(Clone)/MessagesContainer/InboxMessagePlainAction(Clone)"));
			// Clearing the inbox empties the database.
			ixlaRia.DispatchSignal<InboxClearInboxMessagesSignal>();
			EngineLoop.RunFrames(5);
			Assert.Empty(inbox.InboxRecords);
			// A fetch after the clear stays empty, so the clear reached the world's inbox too.
			ixlaRia.DispatchSignal<InboxFetchMessagesSignal>();
			EngineLoop.RunFrames(5);
			Assert.Empty(inbox.InboxRecords);
		}

		void Challenge(string from, string challengeEvent, string id)
		{
			// Delivers a custom "challenge" message from the given persona to the player, built
			// from the event, the id and metadata of "meta:" plus the sender's id. The metadata
			// lets the tests check what reaches StartChallengeGameSignal.
			World.Messaging.Deliver(from, new NimbleBridge_CustomMessage(me, "challenge", ChallengeMessage.BuildChallengeMessage(challengeEvent, "meta:" + from, id)));
			EngineLoop.RunFrames(5);
		}

		[Fact]
		public void ChallengesAreSentAcceptedDeclinedAutoDeclinedAndReadyForPlayStartsTheGamesMatch()
		{
			Start();
			var ann = Friend("Ann");
			var bob = Friend("Bob");
			// Status and challenge id are read from the ChallengeManager instance held by the
			// interface.
			var manager = ixlaRia.GetInstance<ChallengeManager>();
			var matches = new List<ChallengeState>();
			App<StartChallengeGameSignal>().AddListener(matches.Add);
			var denied = new List<string>();
			// The game denies challenges from Bob only, by calling the deny callback.
			App<BravoNor.Social.SocialChallengeAllowClientOpponentDenialSignal>().AddListener((friend, deny) => { if (friend.DisplayName == "Bob") { denied.Add(friend.DisplayName); deny(); } });

			// The player challenges Ann, and the status becomes ChallengeSent.
			ixlaRia.DispatchSignalWithValues<ChallengeInviteSignal, string, Action<Carrot.Command>>(ann, c => { });
			EngineLoop.RunFrames(5);
			Assert.Equal(ChallengeStatus.ChallengeSent, manager.CurrentStatus);
			// Ann's acceptance carries the id the manager issued for the player's challenge. It
			// starts one match, against Ann with her metadata, and the status returns to None.
			Challenge(ann, NimbleChallengeMessage.AcceptBattle, manager.ChallengeID);
			Assert.Equal(ann, matches.Single().PersonaID);
			Assert.Equal("meta:" + ann, matches.Single().GameMetadataOpponent);
			Assert.Equal(ChallengeStatus.None, manager.CurrentStatus);

			// An incoming challenge is logged as a system event in the chat log for Ann, and
			// declining it returns the status to None.
			Challenge(ann, NimbleChallengeMessage.InviteToBattle, "c2");
			Assert.Equal(ChallengeStatus.ChallengeReceived, manager.CurrentStatus);
			Assert.Contains(IxlaRiaWrapper.Instance.GetChatDatabase().GetChatLogForPersonaId(ann).Log, r => r.EventType == ChatEventRecord.ChatEventType.SystemChatEvent);
			ixlaRia.DispatchSignalWithValue<ChallengeDeclineSignal, Action<Carrot.Command>>(c => { });
			EngineLoop.RunFrames(5);
			Assert.Equal(ChallengeStatus.None, manager.CurrentStatus);

			// Bob's challenge goes through the denial listener, so it is blocked and the status
			// stays None.
			Challenge(bob, NimbleChallengeMessage.InviteToBattle, "c3");
			Assert.Equal(new[] { "Bob" }, denied);
			Assert.Equal(ChallengeStatus.None, manager.CurrentStatus);
			Assert.Contains(log, l => l.Contains("Incoming Challenge Blocked"));

			// Accepting Ann's next invite starts the second match.
			Challenge(ann, NimbleChallengeMessage.InviteToBattle, "c4");
			ixlaRia.DispatchSignalWithValue<ChallengeAcceptSignal, Action<Carrot.Command>>(c => { });
			EngineLoop.RunFrames(5);
			Assert.Equal(2, matches.Count);
			Assert.Equal(ann, matches.Last().PersonaID);
		}

		/// <summary>Hero select, which keeps the selection a match is asked with.</summary>
		static void HeroSelect()
		{
			const string play = "ApplicationRoot/LandingScreen/LandingScreen/PlayButton";
			// Waits for the landing screen's Play button, clicks it, and then waits for the
			// hero-select Play button.
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find(play) != null, 300));
			Assert.True(EventSystem.Click(GameObject.Find(play)));
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find("ApplicationRoot/HeroSelect/HeroSelectScreen/PlayButton") != null, 300));
		}

		/// <summary>The persona's last challenge match request in the server stand-in's log.</summary>
		string Asked(string persona)
		{
			lock (Server.Log)
			{
				// Matches entries in the form " persona POST path ", taking the newest. It returns
				// null until one exists, which is what the RunUntil calls wait on.
				return Server.Log.LastOrDefault(l => l.Contains(" " + persona + " POST /matchmaking/v1/challenge "));
			}
		}

		[Fact]
		public void AnIncomingChallengeAcceptedInTheChallengeMenuAsksForTheChallengesMatch()
		{
			Start();
			var bob = Friend("Bob");
			HeroSelect();

			Challenge(bob, NimbleChallengeMessage.InviteToBattle, "c1");
			// An incoming challenge opens the challenge menu, titled with the sender's name.
			Assert.Equal("Bob challenges you", Text("MenuChallenge(Clone)/TitleText"));
			Click("MenuChallenge(Clone)/AcceptButton");
			Assert.True(EngineLoop.RunUntil(() => Asked(me) != null, 300, 10));
			// The player's match request names Bob in its "o" field.
			Assert.Contains("\"o\":\"" + bob + "\"", Asked(me));
			Assert.Null(Find("MenuChallenge(Clone)"));
		}

		[Fact]
		public void AChallengeBothPlayersAcceptedIsTheirMatchAndBothClientsGetTheBattle()
		{
			Start();
			var bob = Friend("Bob");
			HeroSelect();

			// The player challenges Bob, who accepts: the player's client asks for the match against Bob.
			ixlaRia.DispatchSignalWithValues<ChallengeInviteSignal, string, Action<Carrot.Command>>(bob, c => { });
			EngineLoop.RunFrames(5);
			Challenge(bob, NimbleChallengeMessage.AcceptBattle, ixlaRia.GetInstance<ChallengeManager>().ChallengeID);
			Assert.True(EngineLoop.RunUntil(() => Asked(me) != null, 300, 10));
			Assert.Contains("\"o\":\"" + bob + "\"", Asked(me));

			// Bob's client asks for the match against the player, confirms it and gets the game's state.
			var sd = Convert.ToBase64String(new ModelSerializationPlatform(RuntimeTypeModel.Default).Serialize(new PlayerSelectionData { PlayerId = bob, Faction = FactionType.Zombie, HeroId = "CptBrainz", HeroAssetId = "hero_cptbrainz", DeckId = "Default_CptBrainz" }));
			// Post blocks in HttpClient.Send, so Bob's requests run on a pool thread while
			// RunUntil keeps stepping the player's client on this one.
			var bobsGame = Task.Run(() =>
			{
				// The challenge answer's "gi" field is the ticket that Bob's join and initGame
				// requests carry.
				var ticket = (string)Post(bob, "/matchmaking/v1/challenge", new JObject { ["sd"] = sd, ["o"] = me })["gi"];
				Post(bob, "/matchmaking/v1/joinMatch", new JObject { ["gi"] = ticket, ["f"] = "Z" });
				return Post(bob, "/pvp/v1/initGame", new JObject { ["gi"] = ticket });
			});
			Assert.True(EngineLoop.RunUntil(() => bobsGame.IsCompleted && log.Count(l => l.StartsWith("[GAME] Hero life shown")) == 2, 2000, 10));
			// Bob's client gets the initial game state.
			Assert.Equal("InitialGameState", (string)bobsGame.Result["ty"]);
			Assert.NotNull(GameObject.Find("GameRoot/Opponent CptBrainz"));
			// The opponent's selection on the player's side matches the selection data Bob sent.
			Assert.Equal(bob + " Zombie hero CptBrainz deck Default_CptBrainz", App<PvpModel>().OpponentSelectionData.ToString());
		}

		string MailedCode()
		{
			// Reads the newest log line with the code phrase, and throws InvalidOperationException
			// if there is none. The code is the text after the last space: a line ending "code is
			// AB12" gives "AB12".
			var line = log.Last(l => l.Contains("your DrateDor code is "));
			return line.Substring(line.LastIndexOf(' ') + 1);
		}

		[Fact]
		public void DrateDorRegistersAnEmailLogsInWithTheCodeAndWithAPasswordAndShowsTheServiceErrors()
		{
			Start();
			ixlaRia.DispatchSignal<OpenDrateDorLoginViewSignal>();
			EngineLoop.RunFrames(2);
			Type("DrateDorLoginPrefab(Clone)/Email", "nobody");
			Click("DrateDorLoginPrefab(Clone)/RegisterEmailButton");
			// A malformed email is rejected before any request is made.
			Assert.Equal("Invalid email format.", Find("DrateDorLoginPrefab(Clone)/MoreInfo").GetComponent<TMPro.TextMeshProUGUI>().text);

			Find("DrateDorLoginPrefab(Clone)/Email").GetComponent<InputField>().text = "me@example.com";
			// An error the commands do not know shows the default error.
			ixlaRia.DispatchSignalWithValue<CheatTestRegistrationResponseSignal, string>("SERVICE_UNAVAILABLE");
			Click("DrateDorLoginPrefab(Clone)/RegisterEmailButton");
			// The unknown SERVICE_UNAVAILABLE answer shows the "Default" message.
			Assert.True(EngineLoop.RunUntil(() => Find("DrateDorLoginPrefab(Clone)/MoreInfo").GetComponent<TMPro.TextMeshProUGUI>().text == "Default", 200, 10));
			// The next register click succeeds, so the cheat answer covers one request here, and a
			// code is mailed and logged.
			Click("DrateDorLoginPrefab(Clone)/RegisterEmailButton");
			var first = MailedCode();
			Click("DrateDorLoginPrefab(Clone)/ResendCodeButton");
			// Resending must mail a code different from the first.
			Assert.NotEqual(first, MailedCode());
			Type("DrateDorLoginPrefab(Clone)/AuthCode", first);
			Click("DrateDorLoginPrefab(Clone)/VerifyCodeButton");
			// The first code is no longer accepted once a new one has been sent.
			Assert.Equal("INVALID_CODE", Find("DrateDorLoginPrefab(Clone)/MoreInfo").GetComponent<TMPro.TextMeshProUGUI>().text);
			Find("DrateDorLoginPrefab(Clone)/AuthCode").GetComponent<InputField>().text = MailedCode();
			Click("DrateDorLoginPrefab(Clone)/VerifyCodeButton");
			EngineLoop.RunFrames(5);
			// The newest code logs in. The login view gives way to the success view, and the
			// entered address is stored on the user.
			Assert.Null(Find("DrateDorLoginPrefab(Clone)"));
			Assert.NotNull(Find("DrateDorSuccessfullyCreatedPrefab(Clone)"));
			Assert.True(IxlaRiaWrapper.Instance.IsDrateDorLoggedIn());
			Assert.Equal("me@example.com", ixlaRia.GetInstance<IxlaRiaUser>().PlayerEAEmailId);

			// Logs out and adds an account with a password for the same persona, so the password
			// login can be tested separately.
			World.DrateDor.Logout();
			World.DrateDor.AddAccount("web@example.com", "secret", me);
			var loggedIn = new List<string>();
			ixlaRia.GetSignalWithParam<LoginToDrateDorSuceededSignal, string>().AddListener(loggedIn.Add);
			ixlaRia.DispatchSignal<OpenDrateDorLoginViewSignal>();
			EngineLoop.RunFrames(2);
			ixlaRia.DispatchSignalWithValue<LoginToDrateDorWithPaswordSignal, DrateDorLoginWithPasswordData>(new DrateDorLoginWithPasswordData { UserEmail = "web@example.com", AccountPassword = "guess" });
			EngineLoop.RunFrames(3);
			// A wrong password shows the service's error text.
			Assert.Equal("code is invalid", Find("DrateDorLoginPrefab(Clone)/MoreInfo").GetComponent<TMPro.TextMeshProUGUI>().text);
			ixlaRia.DispatchSignalWithValue<LoginToDrateDorWithPaswordSignal, DrateDorLoginWithPasswordData>(new DrateDorLoginWithPasswordData { UserEmail = "web@example.com", AccountPassword = "secret" });
			EngineLoop.RunFrames(3);
			// The right password signals success once.
			Assert.Single(loggedIn);
			Assert.True(IxlaRiaWrapper.Instance.IsDrateDorLoggedIn());
		}

		[Fact]
		public void GooglePlayAndFacebookSignInFetchTheirDataAndAchievementsAreKept()
		{
			Start();
			var statuses = new List<SocialSecondaryAuthenticatorStatusEvent>();
			ixlaRia.GetSignalWithParam<SocialSecondaryAuthenticatorStatusEventSignal, SocialSecondaryAuthenticatorStatusParams>().AddListener(p => statuses.Add(p.Status));
			SocialService.GoogleSignIn();
			EngineLoop.RunFrames(10);
			// Without an account, the sign-in reports that it started and then that it failed.
			Assert.Equal(new[] { SocialSecondaryAuthenticatorStatusEvent.LoginStarted, SocialSecondaryAuthenticatorStatusEvent.Fail }, statuses);
			Assert.False(SocialService.IsAuthenticatedByGooglePlay());

			var google = GooglePlayGames.PlayGamesPlatform.Instance;
			((GooglePlayGames.PlayGamesLocalUser)google.localUser).account = "me@gmail.example";
			SocialService.GoogleSignIn();
			EngineLoop.RunFrames(10);
			Assert.Equal(SocialSecondaryAuthenticatorStatusEvent.Success, statuses.Last());
			Assert.True(SocialService.IsAuthenticatedByGooglePlay());
			SocialService.GoogleUnlockAchievement("first_win");
			SocialService.GoogleIncrementAchievement("ten_wins", 3);
			SocialService.GoogleShowAchievementsMenu();
			EngineLoop.RunFrames(5);
			// An unlock is stored as 100, and an increment as its step count.
			Assert.Equal(100, google.achievements["first_win"]);
			Assert.Equal(3, google.achievements["ten_wins"]);
			Assert.Contains(log, l => l.StartsWith("Play Games stand-in: achievements of me@gmail.example"));

			var ann = World.Nexus.Join("Ann #1").personaId;
			World.Nexus.Link("AUTHENTICATOR_FACEBOOK", "fb2", ann);
			World.Facebook.account = "fb1";
			World.Facebook.accountName = "Me";
			World.Facebook.friends["fb2"] = "Ann";
			IxlaRiaWrapper.Instance.LoginToFacebook();
			EngineLoop.RunFrames(20);
			Assert.True(IxlaRiaWrapper.Instance.IsFacebookLoggedIn());
			Assert.Equal("Me", IxlaRiaUser.StaticPlayerFBName);
			var annRecord = IxlaRiaWrapper.Instance.GetFriendsDatabase().GetRecordForPersonaId(ann);
			Assert.False(annRecord.IsAnonymousFriend);
			// The record's name comes from the persona, "Ann #1" shown with '?' in place of '#',
			// not from the Facebook name.
			Assert.Equal("Ann ?1", annRecord.DisplayName);
		}

		[Fact]
		public void IdentitySettingsLogInToGooglePlayAndAConflictingAccountShowsTheReconciliationThatSwitchesPersona()
		{
			Start();
			SocialService.ShowIdentitySettingsScreen();
			EngineLoop.RunFrames(3);
			var rows = Find("MenuIdentitySettings(Clone)/IdentitiesListContainer").GetComponentsInChildren<IdentitySettingsEntryView>();
			// Three identity rows are listed, and the Google Play row is the third.
			Assert.Equal(3, rows.Length);
			((GooglePlayGames.PlayGamesLocalUser)GooglePlayGames.PlayGamesPlatform.Instance.localUser).account = "me@gmail.example";
			EventSystem.Click(rows[2].GooglePlayLoginButton.gameObject);
			EngineLoop.RunFrames(10);
			// The rows are read again after the login, and the Google Play row now shows the
			// logout part and the account name.
			var googleRow = Find("MenuIdentitySettings(Clone)/IdentitiesListContainer").GetComponentsInChildren<IdentitySettingsEntryView>()[2];
			Assert.True(googleRow.GooglePlayLogoutContainer.activeSelf);
			Assert.Equal("me@gmail.example", googleRow.GooglePlayPlayerName.text);

			var ann = World.Nexus.Join("Ann").personaId;
			// Ann's account belongs to another persona, so logging into it from the player's
			// persona creates the conflict.
			World.DrateDor.AddAccount("ann@example.com", "secret", ann);
			var conflicts = new List<bool>();
			ixlaRia.GetSignalWithParam<SocialIdentityConflictStatusChangedSignal, bool>().AddListener(conflicts.Add);
			var identityChanged = 0;
			App<BravoNor.Identity.IdentityChangedSignal>().AddListener(() => identityChanged++);
			ixlaRia.DispatchSignal<OpenDrateDorLoginViewSignal>();
			ixlaRia.DispatchSignalWithValue<LoginToDrateDorWithPaswordSignal, DrateDorLoginWithPasswordData>(new DrateDorLoginWithPasswordData { UserEmail = "ann@example.com", AccountPassword = "secret" });
			EngineLoop.RunFrames(10);

			// The conflict is signalled once, as true.
			Assert.Equal(new[] { true }, conflicts);
			Assert.True(SocialService.IdentityHasConflicts());
			var entries = Find("MenuIdentityReconciliation(Clone)/IdentitiesListContainer").GetComponentsInChildren<GameIdentityReconciliationEntryView>();
			// The player's own profile is listed as "Profile 1", next to Ann.
			Assert.Equal(new[] { "Profile 1", "Ann" }, entries.Select(e => e.NameLabel.GetComponent<Text>().text));
			// The last-played label ends with today's date in the current culture's long date
			// format.
			Assert.EndsWith(" " + DateTime.Now.ToString("D"), entries[0].LastPlayedLabel.GetComponent<TMPro.TextMeshProUGUI>().text);
			// Replace turns a double space after the colon into one, so either spacing passes.
			Assert.StartsWith("Last played: ", entries[0].LastPlayedLabel.GetComponent<TMPro.TextMeshProUGUI>().text.Replace(":  ", ": "));
			EventSystem.Click(entries[1].AcceptIdentityButton.gameObject);
			Click("MenuIdentityReconciliation(Clone)/LoadProfileButton");
			Assert.Equal("Ann", Text("MenuIdentityReconciliationConfirmation(Clone)/ProfileNameText"));
			EventSystem.Click(Find("MenuIdentityReconciliationConfirmation(Clone)/ConfirmButton"));

			// Confirming switches the Nimble persona to Ann, clears the conflict, and raises
			// IdentityChangedSignal once.
			Assert.Equal(ann, World.Nexus.GetPersona().personaId);
			Assert.False(SocialService.IdentityHasConflicts());
			Assert.Equal(1, identityChanged);
			// The profile selection history keeps one selection, offered between the player and
			// Ann, with Ann picked.
			var history = App<BravoNor.LocalDataStore.LocalDataProvider>().LoadOrCreate().ProfileSelectionHistory.Selections.Single();
			Assert.Equal(new[] { me, ann }, history.IdentitiesToPickFrom);
			Assert.Equal(ann, history.IdentityPicked);
		}

		/// <summary>
		/// The Carrot cheat's made-up conflict shows the reconciliation; the other profile chosen,
		/// the scene is loaded anew and the app starts again, signed in as that persona.
		/// </summary>
		[Fact]
		public void TheFakeConflictsOtherProfileChosenStartsTheGameAgainAsThatPersona()
		{
			Start();
			SocialService.CheatShowMenu();
			EngineLoop.RunFrames(2);
			foreach (string entry in new[] { "Identity", "Fake Persona Conflict" })
			{
				EventSystem.Click(GameObject.Find("ApplicationRoot/AntViewHeroes(Clone)/CheatMenu/" + entry));
				EngineLoop.RunFrames(2);
			}
			// The conflict offers the player and exactly one other persona.
			var other = SocialService.GetConflictedPersonaIDs().Except(new[] { me }).Single();
			Click("MenuIdentityReconciliation(Clone)/LoadProfileButton");
			var oldRoot = GameObject.Find("ApplicationRoot");
			// Cleared so that the checks after the restart see only the new run's lines.
			log.Clear();
			Click("MenuIdentityReconciliationConfirmation(Clone)/ConfirmButton");

			Assert.True(EngineLoop.RunUntil(() => log.Contains("Initialization: social services connected, BootstrapDone"), 600, 5));
			// == is used because, for a UnityEngine.Object, it reports a destroyed object as null;
			// Assert.Null checks only the reference.
			Assert.True(oldRoot == null);
			Assert.Contains("AppContext launched", log);
			// After the restart the user's static persona id is the chosen one.
			Assert.Equal(other, IxlaRiaUser.StaticPersonaID);
			Assert.Contains("=> Nimble persona: " + other + " (" + World.Nexus.GetDisplayName() + ")", log);
		}

		[Fact]
		public void NameEntrySetsTheDisplayNameTheValidatorAndNimbleAccept()
		{
			Start();
			// Ann_1 is taken by a joined persona, so submitting that name hits the duplicate case.
			World.Nexus.Join("Ann_1");
			var named = 0;
			SocialService.ShowPersonaNameSelector(() => named++);
			EngineLoop.RunFrames(3);
			// Submit stays disabled while the field is empty.
			Assert.False(Find("NameEntryPrefab(Clone)/Submit").GetComponent<Button>().interactable);
			Type("NameEntryPrefab(Clone)/NameInput", "An#n_1");
			// '#' is not a valid name character, so typing drops it.
			Assert.Equal("Ann_1", Find("NameEntryPrefab(Clone)/NameInput").GetComponent<InputField>().text);
			Assert.True(Find("NameEntryPrefab(Clone)/Submit").GetComponent<Button>().interactable);
			Click("NameEntryPrefab(Clone)/Submit");
			// A taken name shows the duplicate text and does not run the callback.
			Assert.True(Find("NameEntryPrefab(Clone)").GetComponent<NameEntryView>().DuplicateText.activeSelf);
			Assert.Equal(0, named);

			Find("NameEntryPrefab(Clone)/NameInput").GetComponent<InputField>().text = "Hero_7";
			Click("NameEntryPrefab(Clone)/Submit");
			Assert.Null(Find("NameEntryPrefab(Clone)"));
			Assert.Equal(1, named);
			// An accepted name closes the view, runs the callback once, and is set on both Nimble
			// and the social service.
			Assert.Equal("Hero_7", World.Nexus.GetDisplayName());
			Assert.Equal("Hero_7", SocialService.GetUserPersonaDisplayName());
			Assert.True(SocialService.IsUserPersonaDisplayNameSet());
		}

		[Fact]
		public void ToastSocialButtonNetworkGateReconnectAndInvalidation()
		{
			Start();
			var ann = Friend("Ann");
			var annRecord = IxlaRiaWrapper.Instance.GetFriendsDatabase().GetRecordForPersonaId(ann);
			// The toast shows the system message's text, and it is gone after 40 frames, four
			// simulated seconds.
			ixlaRia.DispatchSignalWithValues<ToasterShowSignal, ChatEventRecord, FriendRecord>(ChatEventRecord.CreateIncomingSystemInternalMsg(ann, "hello", 0), annRecord);
			EngineLoop.RunFrames(2);
			Assert.Equal("hello", Text("ToasterPrefab(Clone)/PlayerChatInviteText"));
			EngineLoop.RunFrames(40);
			Assert.Null(Find("ToasterPrefab(Clone)"));

			ixlaRia.DispatchSignalWithValue<SocialButtonSetVisibilitySignal, SocialViewVisibilityParams>(new SocialViewVisibilityParams(SocialViewLayerAction.Show));
			EngineLoop.RunFrames(2);
			// The social button toggles the friends menu's active state; hiding the button removes
			// it.
			Click("SocialButton(Clone)/Button");
			var menu = Find("MenuFriends(Clone)");
			Assert.True(menu.activeSelf);
			Click("SocialButton(Clone)/Button");
			Assert.False(menu.activeSelf);
			ixlaRia.DispatchSignalWithValue<SocialButtonSetVisibilitySignal, SocialViewVisibilityParams>(new SocialViewVisibilityParams(SocialViewLayerAction.Hide));
			EngineLoop.RunFrames(2);
			Assert.Null(Find("SocialButton(Clone)"));

			var gate = new List<string>();
			Environment.SetEnvironmentVariable("UNITY_REACHABILITY", "NotReachable");
			SocialService.DoNetworkConnectionGate(() => gate.Add("connected"), () => { gate.Add("not connected"); ixlaRia.DispatchSignal<ShowNetworkNotAvailableScreenSignal>(); });
			EngineLoop.RunFrames(2);
			// Reachability is restored before Try Again, so the retry reaches the success callback
			// and the screen closes.
			Environment.SetEnvironmentVariable("UNITY_REACHABILITY", null);
			Click("MenuNotConnected(Clone)/TryAgainButton");
			Assert.Equal(new[] { "not connected", "connected" }, gate);
			Assert.Null(Find("MenuNotConnected(Clone)"));

			var messaging = ixlaRia.GetInstance<NimbleMessagingService>();
			var lost = 0;
			var reconnected = false;
			ixlaRia.GetSignal<ReconnectOnSocketConnectionLostSignal>().AddListener(() => lost++);
			ixlaRia.GetSignal<ReconnectRTMComponentsDoneSignal>().AddListener(() => reconnected = true);
			// Dropping the messaging connection must signal one loss and then a completed
			// reconnect, leaving messaging connected.
			World.Messaging.Drop();
			Assert.True(EngineLoop.RunUntil(() => reconnected, 100));
			Assert.Equal(1, lost);
			Assert.True(messaging.IsMessagingServiceConnected);

			// Invalidating the player's data empties the friends and resets the unread count.
			ixlaRia.DispatchSignal<InitiateInvalidPlayerDataSignal>();
			EngineLoop.RunFrames(5);
			Assert.Empty(IxlaRiaWrapper.Instance.GetFriendsDatabase().FriendRecords);
			Assert.Equal(0, SocialService.GetChatUnreadMessageCount());
		}

		[Fact]
		public void AFailedReconnectIsRetriedAfterALongerWaitAndAnotherLossIsIgnoredMeanwhile()
		{
			Start();
			// Process-wide and cleared at the end of this test. The test title describes it as the
			// way to make the first messaging reconnect fail.
			Environment.SetEnvironmentVariable("NIMBLE_FAIL_ONCE", "messaging");
			var controller = ixlaRia.GetInstance<ReconnectRTMComponentsController>();
			float failedAt = 0, retriedAt = 0;
			var done = 0;
			// Each listener keeps the simulated time of its signal's last dispatch.
			ixlaRia.GetSignal<RetryMessagingServiceReconnectSignal>().AddListener(() => failedAt = Time.time);
			ixlaRia.GetSignal<ReconnectMessagingServiceSignal>().AddListener(() => retriedAt = Time.time);
			ixlaRia.GetSignal<ReconnectRTMComponentsDoneSignal>().AddListener(() => done++);
			World.Messaging.Drop();
			EngineLoop.RunUntil(() => failedAt > 0, 50);
			// A second loss reported during the wait must be ignored; the log line checked below
			// shows this.
			controller.OnSocketConnectionLost();
			Assert.True(EngineLoop.RunUntil(() => done > 0, 100));
			EngineLoop.RunFrames(5);
			Environment.SetEnvironmentVariable("NIMBLE_FAIL_ONCE", null);

			// Time.time moves in 0.1 s steps here, so this range admits only a gap of 0.8 s, give
			// or take float error.
			Assert.InRange(retriedAt - failedAt, 0.74f, 0.86f);
			Assert.Contains(log, l => l.Contains("IsReconnecting flag is currently set to TRUE"));
			Assert.True(ixlaRia.GetInstance<NimbleMessagingService>().IsMessagingServiceConnected);
		}

		[Fact]
		public void ValidatorsKeepNamesAndMessagesToWhatTheyAllow()
		{
			// The validators are plain objects, so this test needs no Start.
			var player = new PlayerNameValidatorService();
			Assert.False(player.IsNameValid(""));
			Assert.False(player.IsNameValid("ab"));
			Assert.True(player.IsNameValid("Ann_1"));
			// A name of 21 characters is over the limit, as are names of two characters or fewer.
			Assert.False(player.IsNameValid(new string('a', 21)));
			Assert.True(player.IsCharacterValid('_') && player.IsCharacterValid('7'));
			Assert.False(player.IsCharacterValid('#') || player.IsCharacterValid(' '));
			var facebook = new FacebookNameValidatorService();
			// The Facebook name validator also allows spaces and hyphens, but not '#'.
			Assert.True(facebook.IsCharacterValid(' ') && facebook.IsCharacterValid('-'));
			Assert.False(facebook.IsCharacterValid('#'));
			var chat = new PlayerChatValidatorService();
			Assert.True(chat.IsCharacterValid('#'));
			// The chat validator allows '#' but rejects either half of a surrogate pair, which is
			// why the emoji in the chat test is dropped.
			Assert.False(chat.IsCharacterValid('\ud83d') || chat.IsCharacterValid('\ude00'));
		}

		[Fact]
		public void GameCenterSignInOnIosThroughThePluginAndTheSocialApi()
		{
			// Makes the run an iPhone one. The finally block clears it even when an assert fails,
			// because Dispose does not reset this variable.
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", "IPhonePlayer");
			try
			{
				// Unity's local social platform with an account set. Game Center login goes
				// through this, and Dispose resets it.
				UnityEngine.Social.Active = new UnityEngine.SocialPlatforms.Local { account = "GC Me" };
				// The interface is created directly and started with the normal config instead of
				// going through Start.
				ixlaRia = new GameObject("IxlaRiaInterface").AddComponent<IxlaRiaInterface>();
				var done = false;
				ixlaRia.GetSignal<BootstrapDoneSignal>().AddListener(() => done = true);
				ixlaRia.SocialStartService(SocialStartConfig.Normal);
				Assert.True(EngineLoop.RunUntil(() => done, 200));
				var succeeded = 0;
				ixlaRia.GetSignal<OnGameCenterLoginSuccededSignal>().AddListener(() => succeeded++);

				ixlaRia.GameCenterStartLogin();
				EngineLoop.RunFrames(5);
				Assert.Equal(1, succeeded);
				Assert.True(ixlaRia.IsAuthenticatedByGameCenter());
				// One success signal, authenticated state, and the platform account's alias stored
				// on the user.
				Assert.Equal("GC Me", IxlaRiaUser.StaticPlayerGameCenterAlias);
			}
			finally
			{
				Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
			}
		}
	}
}
