/*
 * Drives the whole app through its engine loop to check what a PvP game's end shows and records,
 * then checks the quest rules, the progression map and the telemetry trackers through the app's
 * injection binder. OnLog copies every Unity log message into the shared log list. Tracked reads
 * telemetry events back from that list, and the log-based asserts depend on it. The two game tests
 * call StartBattle, which clicks through to hero select, waits for the local match request, then
 * acts as the opponent with direct HTTP posts on a worker task while the main thread keeps running
 * frames. OpponentSends reuses the ticket that StartBattle stored. The other tests call StartApp,
 * which returns the binder once the landing screen, the persona and the first quest popup are
 * done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Matchmaking;
using BravoNor.Quests;
using BravoNor.Social;
using IxlaRia;
using Newtonsoft.Json.Linq;
using ProtoBuf.Meta;
using strange.extensions.injector.api;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static BravoNor.Engine.Data.QuestProgression;

namespace BravoNor.Tests
{
	/// <summary>
	/// A PvP game's end from the program's start (the game server stand-in, an opponent who speaks
	/// to it as the other client would): the won and lost screens, the game-over quest flow and
	/// the summary back to the menu, with the telemetry sent; then the quest rules, the progression
	/// map's battle list and the telemetry trackers, through the app's context.
	/// </summary>
	public class QuestsGameOverAndTelemetryTests : ServerScene, IDisposable
	{
		/// <summary>
		/// Wraps protobuf-net's default RuntimeTypeModel. The opponent's selection data and game
		/// commands are encoded with it and sent as base64 strings inside the JSON bodies.
		/// </summary>
		static readonly ModelSerializationPlatform Serializer = new ModelSerializationPlatform(RuntimeTypeModel.Default);
		/// <summary>
		/// Every Find path is relative to this prefix, so GameObject.Find resolves a full hierarchy
		/// path starting from the application root object.
		/// </summary>
		const string Root = "ApplicationRoot/";

		/// <summary>
		/// Holds every log message since this instance was built, in arrival order. Adds and reads
		/// both lock the list so a read never sees it halfway through an add.
		/// </summary>
		readonly List<string> log = new List<string>();
		/// <summary>
		/// Holds the game id ("gi") returned by the opponent's makeMatch. StartBattle's task sets
		/// it and OpponentSends needs it, so OpponentSends only works after StartBattle has run.
		/// </summary>
		string opponentTicket;

		public QuestsGameOverAndTelemetryTests()
		{
			// Subscribing in the constructor captures the host's start-up messages too. xUnit
			// builds a new instance per test, so each test sees only its own log.
			UnityEngine.Application.logMessageReceived += OnLog;
		}

		/// <summary>
		/// The class lists IDisposable again, so the interface maps to this method rather than the
		/// base's. xUnit therefore calls it, and it must call base.Dispose itself.
		/// </summary>
		public new void Dispose()
		{
			UnityEngine.Application.logMessageReceived -= OnLog;
			// PlayGamesPlatform.Instance is a static singleton, so signing out and clearing the
			// account keeps a signed-in user from carrying into the next test.
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
			((GooglePlayGames.PlayGamesLocalUser)GooglePlayGames.PlayGamesPlatform.Instance.localUser).account = null;
			base.Dispose();
		}

		/// <summary>
		/// Keeps only the message text; the stack trace and log type are dropped.
		/// </summary>
		void OnLog(string text, string stackTrace, LogType type)
		{
			lock (log)
			{
				log.Add(text);
			}
		}

		[Fact]
		public void AWonGameShowsItsScreensAndTheQuestItCompletedThenReturnsToTheMenu()
		{
			Host.Host.Start();
			// The account is set on the local user before GoogleSignIn so the sign-in succeeds,
			// and the win's achievement then shows up in google.achievements.
			var google = GooglePlayGames.PlayGamesPlatform.Instance;
			((GooglePlayGames.PlayGamesLocalUser)google.localUser).account = "me@gmail.example";
			Assert.True(RunUntil(() => Find("LandingScreen/LandingScreen/PlayButton") != null));
			((HeroesSocialService)App.GetInstance<SocialService>()).GoogleSignIn();
			// Returns the battle's GameModel once both heroes' intros have played.
			var game = StartBattle();

			// The opponent concedes under its own player id, so the local player wins without
			// playing a turn.
			OpponentSends("Concede", new ConcedeCommandDto { PlayerEntityId = game.OpponentPlayerId });
			const string won = "PVEYouWon/GameOverUI_Plant_youwin/";
			Assert.True(RunUntil(() => Find(won + "Winner/hero_penelopea") != null));
			Assert.Equal("You won!", Text(won + "Title"));
			var user = App.GetInstance<UserService>();
			// The app starts with fresh user data, so after one win both the wins counter and the
			// streak counter read 1.
			Assert.Equal(1, user.GetTagValue(UserTag.PLANTS_WON));
			Assert.Equal(1, user.GetTagValue(UserTag.CONSECUTIVE_WINS));

			// The quest the win completed, then the quest the linear progression offers next.
			Click(won + "ContinueButton");
			// Continue leads to the quest popup first; the won screen is asserted gone only
			// afterwards.
			Assert.True(RunUntil(() => Find("QuestCompletePopup/TapToContinue") != null));
			Assert.True(RunUntil(() => Find("PVEYouWon") == null));
			// Maps the three child names to their texts so that a single assert checks the popup's
			// title, progress and reward together.
			Assert.Equal(new[] { "Win a game", "1/1", "25" }, new[] { "Title", "Progress", "Reward" }.Select(t => Text("QuestCompletePopup/Panel/" + t)));
			// An unlocked achievement reads 100, the same value GoogleUnlockAchievement gives in
			// the social tests.
			Assert.Equal(100, google.achievements["ACHIEVEMENT_ID_WINNING"]);
			// The condition is never true, so this always runs the full three seconds and returns
			// false; it is used only as a wait.
			RunUntil(() => false, 3);
			Click("QuestCompletePopup/TapToContinue");
			Assert.True(RunUntil(() => Find("NewQuestSlideIn") != null));
			// The next linear quest starts at 0 of its 1 step.
			Assert.Equal("Play a game 0/1", Text("NewQuestSlideIn/Panel/Title") + " " + Text("NewQuestSlideIn/Panel/Progress"));
			Assert.True(RunUntil(() => Find("PvpSummary/PvpSummaryScreen/ExitButton") != null));
			// The slide-in has dismissed itself by the time the summary's exit button exists.
			Assert.Null(Find("NewQuestSlideIn"));

			Click("PvpSummary/PvpSummaryScreen/ExitButton");
			// Exiting is complete only when the landing screen is back and the battle's GameRoot
			// is destroyed.
			Assert.True(RunUntil(() => Find("LandingScreen/LandingScreen/PlayButton") != null && GameObject.Find("GameRoot") == null));
			// Cutting each event at ", SessionId" leaves only the quest id and state, in this
			// order: the first quest active, then completed, then the next one active. An event
			// without that text would make Substring throw.
			Assert.Equal(new[] { "QuestId=FTUE_WinAGame, State=Active", "QuestId=FTUE_WinAGame, State=Completed", "QuestId=FTUE_PlayAGame, State=Active" }, Tracked("Quest").Select(e => e.Substring(0, e.IndexOf(", SessionId"))));
			// Single requires exactly one GameplayPvP event for the whole match.
			var gameplay = Tracked("GameplayPvP").Single();
			Assert.Contains("HeroUsed=Penelopea", gameplay);
			Assert.Contains("EndOfGameState=OpponentConceded", gameplay);
			Assert.Contains("LifetimePvpGames=1", gameplay);
			Assert.Contains("ContentVersion=2", gameplay);
			// The match id sent is the local client's matchmaking ticket held in PvpModel.
			Assert.Contains("PvpMatchId=" + App.GetInstance<BravoNor.Multiplayer.Networking.PvpModel>().MatchmakingTicket, gameplay);
		}

		[Fact]
		public void ALostGameShowsTheLostScreensWithNoQuestAndNewBattleAsksForAnotherMatch()
		{
			Host.Host.Start();
			var game = StartBattle();

			// This time the local player concedes through ConcedeService, so the zombie side wins.
			App.GetInstance<ConcedeService>().Concede(new Play { PlayerId = game.LocalPlayerId });
			const string lost = "PVEYouLost/GameOverUI_Zombie_zombieswin/";
			Assert.True(RunUntil(() => Find(lost + "Winner/hero_cptbrainz") != null));
			Assert.Equal("The zombies win", Text(lost + "Title"));
			Assert.Equal(1, App.GetInstance<UserService>().GetTagValue(UserTag.CONSECUTIVE_LOSSES));
			// A loss leaves the plants-won counter at 0 while the loss streak reaches 1.
			Assert.Equal(0, App.GetInstance<UserService>().GetTagValue(UserTag.PLANTS_WON));

			// Left alone, the screen dismisses itself when its animation ends; the loss fulfils no
			// quest, so the summary comes next.
			Assert.True(RunUntil(() => Find("PvpSummary/PvpSummaryScreen/NewBattleButton") != null));
			Assert.Null(Find("PVEYouLost"));
			// No line starting with the quest log prefix appears at all, so no quest moved.
			Assert.DoesNotContain(log, l => l.StartsWith("[QUESTS] Quest "));
			Click("PvpSummary/PvpSummaryScreen/NewBattleButton");
			// Lines posted by bob are excluded, so 2 counts the first match request plus the one
			// that New battle made.
			Assert.True(RunUntil(() => ServerLines("/matchmaking/v1/makeMatch").Count(l => !l.Contains(" bob POST ")) == 2));
			Assert.True(RunUntil(() => Find("PvpSummary") == null));
			Assert.NotNull(Find("HeroSelect/HeroSelectScreen/PlayButton"));
			// New battle returns to hero select without keeping the finished battle's GameRoot.
			Assert.Null(GameObject.Find("GameRoot"));
			Assert.Contains("EndOfGameState=PlayerConceded", Tracked("GameplayPvP").Single());
		}

		[Fact]
		public void LinearQuestTagsFollowTheProgressAndLeaveTheSentinelAlone()
		{
			var app = StartApp();
			var utils = app.GetInstance<QuestUtils>();
			var user = app.GetInstance<UserService>();
			// The sentinel gets 7 and the fourth quest's tag gets 3 beforehand, to show what the
			// progress setter overwrites and what it leaves alone.
			user.Tag(UserTag.FTUE_LinearQuestMax, 7);
			user.Tag(UserTag.FTUE_Quest04, 3);

			utils.UnsafeSetLinearQuestProgress(2);
			// Progress 2 sets the first two quest tags to 1 and clears the next three, including
			// the fourth tag's 3. The sixth tag counted from FTUE_Quest01 still holds the 7 set on
			// FTUE_LinearQuestMax, so this range relies on the sentinel following the five quest
			// tags in the enum.
			Assert.Equal(new[] { 1, 1, 0, 0, 0, 7 }, Enumerable.Range((int)UserTag.FTUE_Quest01, 6).Select(t => user.GetTagValue((UserTag)t)));
			Assert.Equal(2, utils.GetLinearQuestProgress());
			var provider = app.GetInstance<QuestProvider>();
			provider.LoadAvailableQuests();
			// With two quests done, only the third one is active.
			Assert.Equal(new[] { "FTUE_WinThreeGames" }, provider.GetActiveQuests(PlayerId));
			Assert.Equal(UserTag.FTUE_Quest03, utils.GetLinearQuestTag("FTUE_WinThreeGames"));
			// An unknown quest id maps to the sentinel tag instead of throwing.
			Assert.Equal(UserTag.FTUE_LinearQuestMax, utils.GetLinearQuestTag("NoSuchQuest"));

			utils.UnsafeSetLinearQuestProgress(5);
			// Progress 5 marks all five quests done and reads back as -1, while the sentinel's 7
			// stays untouched.
			Assert.Equal(-1, utils.GetLinearQuestProgress());
			Assert.Equal(7, user.GetTagValue(UserTag.FTUE_LinearQuestMax));
			provider.LoadAvailableQuests();
			Assert.Empty(provider.GetActiveQuests(PlayerId));
		}

		[Fact]
		public void AQuestCompletesOnceEveryEventReachesItsGoalAndOnlyOnce()
		{
			var app = StartApp();
			// Progress 2 makes FTUE_WinThreeGames the active quest.
			app.GetInstance<QuestUtils>().UnsafeSetLinearQuestProgress(2);
			var progress = app.GetInstance<QuestProgressProvider>();
			var checkAll = app.GetInstance<CheckAllActiveQuestCompletionSignal>();

			progress.AddPlayerQuestProgress(PlayerId, "FTUE_WinThreeGames", "WinCriteria", 2);
			checkAll.Dispatch();
			// At 2 of 3 wins the check leaves the quest's state at None and logs no completion.
			Assert.Equal(ProgressionState.None, progress.GetPlayerQuestProgressionState(PlayerId, "FTUE_WinThreeGames"));
			Assert.DoesNotContain(log, l => l.StartsWith("[QUESTS] Quest completed"));

			progress.AddPlayerQuestProgress(PlayerId, "FTUE_WinThreeGames", "WinCriteria", 1);
			checkAll.Dispatch();
			checkAll.Dispatch();
			// Once the third win is added, the quest is checked three times: twice through the
			// check-all signal and once directly. Assert.Single below shows that only the first
			// check completes it.
			app.GetInstance<CheckQuestCompletionSignal>().Dispatch("FTUE_WinThreeGames", true);
			Assert.Equal(ProgressionState.Completed, progress.GetPlayerQuestProgressionState(PlayerId, "FTUE_WinThreeGames"));
			Assert.Single(log, l => l == "[QUESTS] Quest completed: FTUE_WinThreeGames");
			// Completion sets the quest's linear tag to 1.
			Assert.Equal(1, app.GetInstance<UserService>().GetTagValue(UserTag.FTUE_Quest03));
			Assert.Contains("[QUESTS] Unlocking achievement 'MeVsYou'", log);
			// The last linear quest done, nothing more is offered.
			Assert.Empty(app.GetInstance<QuestProvider>().GetActiveQuests(PlayerId));
			// The WinAGame activation comes from the app's start, before the progress was set; the
			// completed event is the one this test caused.
			Assert.Equal(new[] { "QuestId=FTUE_WinAGame, State=Active", "QuestId=FTUE_WinThreeGames, State=Completed" }, Tracked("Quest").Select(e => e.Substring(0, e.IndexOf(", SessionId"))));
		}

		[Fact]
		public void QuestPopupsPlayCompletionsAndProgressFirstInOrderThenNewQuestsOutsideAnyGameOverFlow()
		{
			var app = StartApp();
			var completed = 0;
			// Counts how many times the whole popup queue reports that it has finished.
			app.GetInstance<QuestPopupAnimationQueueCompleteSignal>().AddListener(() => completed++);
			app.GetInstance<ShowNewQuestPopupSignal>().Dispatch("FTUE_PlayAGame");
			app.GetInstance<ShowQuestProgressedPopupSignal>().Dispatch("FTUE_WinThreeGames", false);
			app.GetInstance<ShowQuestCompletePopupSignal>().Dispatch("FTUE_WinAGame", true);
			// The popups are queued as new, then progressed, then complete, and only then told to
			// play. The order asserted below shows the new quest's popup plays last, even though
			// it was queued first.
			app.GetInstance<ShowQuestPopupsSignal>().Dispatch();

			var shown = new List<string>();
			// Polls every frame and records a popup name each time the visible popup changes,
			// stopping as soon as the complete popup appears.
			RunUntil(() =>
			{
				var popup = new[] { "NewQuestSlideIn", "QuestProgressedPopup", "QuestCompletePopup" }.FirstOrDefault(p => Find(p) != null);
				if (popup != null && shown.LastOrDefault() != popup)
				{
					shown.Add(popup);
				}
				return popup == "QuestCompletePopup";
			});
			// The complete popup waits for its tap.
			RunUntil(() => false, 4);
			Assert.NotNull(Find("QuestCompletePopup"));
			Assert.Equal(0, completed);
			Click("QuestCompletePopup/TapToContinue");
			Assert.True(RunUntil(() => Find("NewQuestSlideIn") != null));
			// Polling stopped earlier, so the slide-in seen by the assert above is added to the
			// list by hand.
			shown.Add("NewQuestSlideIn");
			Assert.True(RunUntil(() => completed == 1));
			Assert.Equal(new[] { "QuestProgressedPopup", "QuestCompletePopup", "NewQuestSlideIn" }, shown);
			// By the time the queue reports done, the slide-in has gone.
			Assert.Null(Find("NewQuestSlideIn"));
			// No game-over flow is going on: no summary follows.
			RunUntil(() => false, 1);
			Assert.Null(Find("PvpSummary"));
		}

		[Fact]
		public void TheProgressionMapListsTheProgressionsBattlesAndStartsTheOneTapped()
		{
			var app = StartApp();
			var config = app.GetInstance<GameConfig>();
			// Sets a current node in PlantCampaign so the map lists that progression's battles.
			config.ProgressionNode = new Progression.ProgressionNode { NodeId = "Plant_1", ProgressionName = "PlantCampaign" };
			// With this set, the battle that starts reports its local player as AI, as the final
			// assert checks.
			config.CheatPlayAsAI = true;
			var started = 0;
			app.GetInstance<ShowGameSignal>().AddListener(() => started++);
			// Places the map prefab directly under the application root, then runs three frames so
			// it builds its node buttons.
			app.GetInstance<ResourceInstantiator>().InstantiatePrefabWithoutContextAdd("Prefabs/UI/ProgressionMap", GameObject.Find("ApplicationRoot"));
			EngineLoop.RunFrames(3);

			// Pairs each button's name with its label text so both are checked in order.
			var buttons = Find("ProgressionMap/Nodes").GetComponentsInChildren<UnityEngine.UI.Button>().Select(b => b.name + " " + b.GetComponentInChildren<TextMeshProUGUI>().text);
			Assert.Equal(new[] { "NODE_NAME_Plant_1 The front lawn", "NODE_NAME_Plant_2 The backyard", "NODE_NAME_Plant_3 The roof" }, buttons);
			Click("ProgressionMap/Nodes/NODE_NAME_Plant_2");
			Assert.Equal(1, started);
			// Tapping Plant_2 dispatches ShowGameSignal once and rewrites the current node. Its
			// index is 1, the button's zero-based place among the three.
			Assert.Equal("PlantCampaign Plant_2 1", config.ProgressionNode.ProgressionName + " " + config.ProgressionNode.NodeId + " " + config.ProgressionNode.NodeIndex);
			Assert.Equal("10", config.PlayerSelectionData.PlayerId);
			Assert.True(config.LocalPlayerIsAI);
		}

		[Fact]
		public void TelemetryTellsOfTheSessionFunnelDownloadUIBehavioursAndTheSocialUserOnceComplete()
		{
			var app = StartApp();
			// Single requires exactly one SessionStart event. Its text before the first comma must
			// appear in the first Funnel event, right after its attempts field.
			var session = Assert.Single(Tracked("SessionStart")).Split(',')[0];
			Assert.StartsWith("FunnelVersion=2, Step=GameStarts, Attempts=0, " + session + ",", Tracked("Funnel")[0]);
			Assert.Contains(Tracked("Funnel"), e => e.StartsWith("FunnelVersion=2, Step=LandingScreenAppears, Attempts=0"));
			// Each download event is cut at its first comma, leaving only the stage names, in the
			// order they were sent.
			Assert.Equal(new[] { "Stage=ManifestDownloadStarted", "Stage=AllBundlesCached" }, Tracked("AssetBundleDownload").Select(e => e.Substring(0, e.IndexOf(','))));

			var start = app.GetInstance<UIBehaviorTransitionStartSignal>();
			var end = app.GetInstance<UIBehaviorTransitionEndSignal>();
			start.Dispatch(UIBehaviorTransitionTrackerScreen.HeroSelect, null);
			// Two starts in a row: HeroSelect then Collection. The Collection event reported below
			// has HeroSelect as its entry source.
			start.Dispatch(UIBehaviorTransitionTrackerScreen.Collection, null);
			// These 35 frames between the start and the end are recorded below as TimeEngaged=3.
			EngineLoop.RunFrames(35);
			end.Dispatch(UIBehaviorTransitionTrackerScreen.Store, "other");
			// Ending a screen that was never started, here Store, records nothing.
			Assert.Empty(Tracked("UIBehavior"));
			end.Dispatch(UIBehaviorTransitionTrackerScreen.Collection, "cards");
			// Split at ", SessionId" keeps only the fields this test controls.
			Assert.Equal("EntrySource=HeroSelect, Type=Collection, TimeEngaged=3, Subtype=cards", Tracked("UIBehavior").Single().Split(", SessionId")[0]);

			var social = app.GetInstance<SocialTelemetryService>();
			social.ProcessTelemetryEvent(GlobalTelemetryValues.TELEMETRY_USER_FB_FRIENDS, new Dictionary<string, string> { { "FBFriends", "12" } });
			social.ProcessTelemetryEvent(GlobalTelemetryValues.TELEMETRY_USER_FBID, new Dictionary<string, string> { { "FBID", "fb1" } });
			social.ProcessTelemetryEvent(GlobalTelemetryValues.TELEMETRY_USER_FB_FRIENDS, new Dictionary<string, string> { { "FBFriends", "13" } });
			// No SocialUser event is sent until all three values are known. A repeated friends
			// count replaces the earlier one, so 13 is kept and 12 is dropped.
			Assert.Empty(Tracked("SocialUser"));
			social.ProcessTelemetryEvent(GlobalTelemetryValues.TELEMETRY_USER_INGAME_FRIENDS, new Dictionary<string, string> { { "InGameFriends", "4" } });
			Assert.StartsWith("FbId=fb1, FbFriends=13, InGameFriends=4", Tracked("SocialUser").Single());
		}

		/// <summary>
		/// Read fresh on every use from the AppContext on ApplicationRoot; it throws if no such
		/// object exists yet.
		/// </summary>
		static IInjectionBinder App
		{
			get { return ((BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<AppRoot>().context).injectionBinder; }
		}

		/// <summary>
		/// The authenticated identity, which the quest provider and the progress provider use as
		/// the player key.
		/// </summary>
		static string PlayerId
		{
			get { return App.GetInstance<BravoNor.Multiplayer.Identity.AuthedIdentityProvider>().GetIdentity(); }
		}

		static IInjectionBinder StartApp()
		{
			Host.Host.Start();
			// Waits for both the landing screen and a persona id before any service is resolved.
			Assert.True(RunUntil(() => Find("LandingScreen/LandingScreen/PlayButton") != null && IxlaRiaUser.StaticPersonaID != null));
			// The quest offered at the start has shown its popup.
			Assert.True(RunUntil(() => !App.GetInstance<QuestPopupAnimationQueue>().IsPlaying()));
			return App;
		}

		/// <summary>The Copernicus events of a name sent, their parameters as logged.</summary>
		List<string> Tracked(string eventName)
		{
			lock (log)
			{
				// A line matches only when it starts with the custom tracking prefix and ends
				// exactly in "eventName=<name>}", so "Quest" does not also match longer event
				// names. The text after the first '{' is returned, and the closing brace stays on
				// it.
				return log.Where(l => l.StartsWith("[Tracking] SYNERGYTRACKING::CUSTOM {") && l.EndsWith("eventName=" + eventName + "}"))
					.Select(l => l.Substring(l.IndexOf('{') + 1)).ToList();
			}
		}

		/// <summary>From landing Play to a battle against the opponent, with its intros played.</summary>
		GameModel StartBattle()
		{
			Click("LandingScreen/LandingScreen/PlayButton");
			Click("HeroSelect/HeroSelectScreen/PlayButton");
			// Waits for the local client's match request to reach the server before the opponent
			// asks for its match.
			Assert.True(RunUntil(() => ServerLines("/matchmaking/v1/makeMatch").Count == 1));
			var selection = new PlayerSelectionData { PlayerId = "bob", Faction = FactionType.Zombie, HeroId = "CptBrainz", HeroAssetId = "hero_cptbrainz", DeckId = "Default_CptBrainz" };
			// Post blocks until the server answers, so the opponent's three requests run on a
			// worker task while the main thread keeps the client's frames running.
			var match = Task.Run(() =>
			{
				opponentTicket = (string)Post("bob", "/matchmaking/v1/makeMatch", new JObject { ["sd"] = Convert.ToBase64String(Serializer.Serialize(selection)), ["f"] = "Z" })["gi"];
				Post("bob", "/matchmaking/v1/joinMatch", new JObject { ["gi"] = opponentTicket, ["f"] = "Z" });
				Post("bob", "/pvp/v1/initGame", new JObject { ["gi"] = opponentTicket });
			});
			// Two "Hero life shown" lines are needed, one per hero, besides the opponent's
			// requests being finished.
			Assert.True(RunUntil(() => match.IsCompleted && log.Count(l => l.StartsWith("[GAME] Hero life shown")) == 2));
			// The GameModel comes from the battle's own GameRoot context, not from the app's
			// context.
			return ((BaseContext)GameObject.Find("GameRoot").GetComponent<GameRoot>().context).injectionBinder.GetInstance<GameModel>();
		}

		void OpponentSends(string type, GameCommandDto command)
		{
			// The command is sent under the opponent's ticket with a fixed playId of "1".
			Post("bob", "/pvp/v1/pvpSendUpdate", new JObject { ["gi"] = opponentTicket, ["ty"] = type, ["playId"] = "1", ["p"] = Convert.ToBase64String(Serializer.Serialize(command)) });
		}

		List<string> ServerLines(string path)
		{
			lock (Server.Log)
			{
				// The path is matched with spaces on both sides so it cannot match a longer path
				// that starts the same way.
				return Server.Log.Where(l => l.Contains(" POST " + path + " ")).ToList();
			}
		}

		static GameObject Find(string path)
		{
			return GameObject.Find(Root + path);
		}

		static string Text(string path)
		{
			return Find(path).GetComponent<TextMeshProUGUI>().text;
		}

		static void Click(string path)
		{
			// Waits up to 20 seconds for the object to exist. The message names the path that
			// never appeared.
			Assert.True(RunUntil(() => Find(path) != null), "no " + path);
			Assert.True(EventSystem.Click(Find(path)));
		}

		static bool RunUntil(Func<bool> condition, double seconds = 20)
		{
			// Seconds are multiplied by 100 and truncated before being passed on, so 3 becomes 300
			// and 20 becomes 2000.
			return EngineLoop.RunUntil(condition, (int)(seconds * 100), 10);
		}
	}
}
