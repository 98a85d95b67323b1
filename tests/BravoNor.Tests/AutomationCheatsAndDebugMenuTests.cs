/*
 * Starts the app through the host with the automation port set to 0, then talks to the automation
 * server over TCP with one JSON request per line and checks each answer's ResponseMessage. Start
 * waits for the landing screen, or with false only for the controller to report a port, then
 * connects the client and returns the app context's binder. Ask writes a line and steps the engine
 * until the ReadLineAsync task completes. Results are checked in the answer, in files saved under
 * DataFolder, in PlayerPrefs and in the scene. The debug menu is driven by the back-quote key and
 * by clicks on its items. Dispose closes the client and resets the environment variables and the
 * static quest flag that these tests change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using Assets.Scripts.AutomationServer;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using Player = BravoNor.Engine.Components.Player;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Quests;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using strange.extensions.injector.api;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// The automation server from the host's start, a client on its port sending one request a line
	/// (each request type through the real controller, the cheats' rules and error paths), the debug
	/// menu opened with its key, and resetting the player.
	/// </summary>
	public class AutomationCheatsAndDebugMenuTests : Scene, IDisposable
	{
		private const string Menu = "ApplicationRoot/DebugMenu/";
		private const string Counter = "ApplicationRoot/TeamBuilder/TeamBuilderScreen/DeckCounter";

		private TcpClient Client;
		private StreamReader Reader;
		private StreamWriter Writer;

		public AutomationCheatsAndDebugMenuTests()
		{
			Environment.SetEnvironmentVariable("BRAVONOR_BUNDLE_SERVER_ROOT", null);
			// The port is set to 0 before any start. Start then waits for controller.Port to
			// become nonzero and connects to the port it reports.
			Environment.SetEnvironmentVariable("BRAVONOR_AUTOMATION_PORT", "0");
		}

		/// <summary>
		/// This hides Scene's Dispose with new. Because the class lists IDisposable again, xUnit's
		/// call through the interface lands here. It closes the client only when a test started
		/// one, clears the variables the tests set and then runs the base Dispose.
		/// </summary>
		public new void Dispose()
		{
			if (Client != null)
			{
				Client.Close();
			}
			Environment.SetEnvironmentVariable("BRAVONOR_AUTOMATION_PORT", null);
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
			// A static flag outlives the test instance, so it is turned off here before the next
			// test.
			Utilities.QuestDebugEntrySetBuilder.DirtyHackForceUnlockHq = false;
			base.Dispose();
		}

		/// <summary>
		/// Starts the program as the host does, up to the landing screen (or only until the server
		/// listens: the editor's platform has no bundles to download), and connects to the
		/// automation server.
		/// </summary>
		private IInjectionBinder Start(bool toLandingScreen = true)
		{
			Host.Host.Start();
			var controller = GameObject.Find("ApplicationRoot").GetComponent<AutomationServerController>();
			// With toLandingScreen it waits for the landing screen. Otherwise it waits only until
			// the controller reports a nonzero port.
			Assert.True(EngineLoop.RunUntil(() => toLandingScreen ? GameObject.Find("ApplicationRoot/LandingScreen") != null : controller.Port != 0, 600, 5));
			Client = new TcpClient("127.0.0.1", controller.Port);
			Reader = new StreamReader(Client.GetStream());
			// AutoFlush sends each request as soon as it is written, and NewLine "\n" ends each
			// request with a single line feed on every platform.
			Writer = new StreamWriter(Client.GetStream()) { AutoFlush = true, NewLine = "\n" };
			return AutomationGameObjectUtils.GetAppContext().injectionBinder;
		}

		/// <summary>Sends a request line and runs frames until its answer comes.</summary>
		private JObject Ask(string request)
		{
			Writer.WriteLine(request);
			// The read starts after the write and completes only when a whole answer line arrives.
			// Frames are stepped meanwhile, and the test fails naming the request if no answer
			// comes.
			Task<string> answer = Reader.ReadLineAsync();
			Assert.True(EngineLoop.RunUntil(() => answer.IsCompleted, 300, 5), "no answer to " + request);
			// The task has completed by now, so Result does not block. Only the ResponseMessage
			// object of the answer line is returned.
			return (JObject)JObject.Parse(answer.Result)["ResponseMessage"];
		}

		private static void AssertAnswer(JObject answer, string type, string result, string message = "")
		{
			// The three keys checked in every answer. The message defaults to empty, so an answer
			// must carry an empty ResultMessage unless the test names one.
			Assert.Equal(type, (string)answer["ResquestType"]);
			Assert.Equal(result, (string)answer["Result"]);
			Assert.Equal(message, (string)answer["ResultMessage"]);
		}

		private T Saved<T>(string file)
		{
			// Reads a file the app saved in DataFolder and deserializes it into T with Json.NET.
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(DataFolder, file)));
		}

		private static void Click(string path)
		{
			Assert.True(EventSystem.Click(GameObject.Find(path)), "nothing to click at " + path);
			// Two frames follow every click, so its effect is in the scene before the next step.
			EngineLoop.RunFrames(2);
		}

		private static void ClickWhenShown(string path)
		{
			// Waits for the object to appear before clicking it, and fails naming the path if it
			// never does.
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find(path) != null, 300, 5), "nothing at " + path);
			Click(path);
		}

		private static List<string> Labels(string level)
		{
			// Reads the Text of each direct child of a menu level's panel, in child order. When
			// that level is not open, Find gives null and the call throws.
			return GameObject.Find(Menu + "Menu Level " + level + " Scroll Rect/ViewPort/Panel").transform.Cast<Transform>()
				.Select(item => item.GetComponentInChildren<Text>().text).ToList();
		}

		[Fact]
		public void KeepAliveIsAnsweredPass()
		{
			Start();

			AssertAnswer(Ask("{\"Type\":\"KeepAlive\"}"), "KeepAlive", "Pass");
		}

		[Fact]
		public void TypesWithNoHandlerAndLinesThatAreNoRequestAreAnsweredError()
		{
			Start();

			// An unknown Type and a JSON object without a Type each get an Error answer. Teleport
			// with no other fields, and a line that is not JSON, get a read error instead of the
			// no-handler one. The numeric Type 5 gets the same answer as KeepAlive.
			AssertAnswer(Ask("{\"Type\":\"Screenshot\"}"), "Error", "Fail", "No handler for request type Screenshot");
			AssertAnswer(Ask("{\"Command\":\"WinGame\"}"), "Error", "Fail", "A request is a JSON object with a Type");
			Assert.StartsWith("Unable to read the request", (string)Ask("{\"Type\":\"Teleport\"}")["ResultMessage"]);
			Assert.StartsWith("Unable to read the request", (string)Ask("KeepAlive")["ResultMessage"]);
			AssertAnswer(Ask("{\"Type\":5}"), "KeepAlive", "Pass");
		}

		[Fact]
		public void GetLocalizedTextAnswersTheLanguagesStrings()
		{
			Start();

			JObject answer = Ask("{\"Type\":\"GetLocalizedText\"}");

			AssertAnswer(answer, "GetLocalizedText", "Pass");
			// The dictionary comes back as a list of Key/Value pairs.
			Assert.Contains(answer["LocalizedTextDictionary"], pair => (string)pair["Key"] == "BUTTON_OK" && (string)pair["Value"] == "OK");
		}

		/// <summary>
		/// GetAllObjects answers every object of the scene, each root before its children;
		/// GetMessageHierarchy only its GUI elements (buttons, images, texts ...).
		/// </summary>
		[Fact]
		public void GetAllObjectsAndGetMessageHierarchyAnswerTheScenesObjects()
		{
			IInjectionBinder app = Start();
			// The start has settled: the splash is gone and the quest offered has shown its popup.
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find("ApplicationRoot/Splash") == null && IxlaRia.IxlaRiaUser.StaticPersonaID != null && !app.GetInstance<QuestPopupAnimationQueue>().IsPlaying(), 600, 5));

			JObject all = Ask("{\"Type\":\"GetAllObjects\"}");
			JObject gui = Ask("{\"Type\":\"GetMessageHierarchy\"}");

			AssertAnswer(all, "GetAllObjects", "Pass");
			// The expected list walks each root and then its children depth first, inactive ones
			// included. The answer must list the same names in the same order.
			IEnumerable<string> scene = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).SelectMany(t => t.GetComponentsInChildren<Transform>(true)).Select(t => t.name);
			Assert.Equal(scene, all["JsonGameObjectList"].Select(o => (string)o["Id"]));
			Assert.Contains(all["JsonGameObjectList"], o => (string)o["Id"] == "Label" && (string)o["Text"] == "Play");
			AssertAnswer(gui, "GetMessageHierarchy", "Pass");
			// GetMessageHierarchy leaves out every non-GUI object, so only these HUD and
			// landing-screen controls remain, in scene order.
			Assert.Equal(new[] { "GemCounter", "SilverCounter", "QuestButton", "SettingsButton", "ChatIcon", "StoreButton", "CollectionButton", "ChatButton", "PlayButton" }, gui["JsonGameObjectList"].Select(o => (string)o["Id"]));
		}

		[Fact]
		public void GetProgressionConfigurationAnswersTheProgressionsWithTheirNodesInOrder()
		{
			Start();

			JObject answer = Ask("{\"Type\":\"GetProgressionConfiguration\"}");

			AssertAnswer(answer, "GetProgressionConfiguration", "Pass");
			JObject file = JObject.Parse(Resources.Load<TextAsset>("Data/Progressions").text);
			// Builds one "Name: order id, ..." string per progression in Data/Progressions,
			// numbering its ids from 0 in file order, and compares these with the answer's
			// progressions and their NodeInfo. For example, a property Camp with ids [a, b] gives
			// "Camp: 0 a, 1 b".
			Assert.Equal(file.Properties().Select(p => p.Name + ": " + string.Join(", ", p.Value.Select((id, order) => order + " " + id))),
				answer["ProgressionInfoList"].Select(p => p["Name"] + ": " + string.Join(", ", p["NodeInfo"].Select(n => n["Order"] + " " + n["Id"]))));
		}

		/// <summary>
		/// JumpToNode wins every node that comes before the one named, the progressions walked in
		/// their order.
		/// </summary>
		[Fact]
		public void JumpToNodeWinsTheNodesBeforeTheOneNamed()
		{
			Start();

			// The parameter names a progression and a node number. The saved PvEProgress then
			// lists PlantCampaign's nodes 0, 1 and 2 and ZombieCampaign's node 0.
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"JumpToNode\",\"Parameter\":\"ZombieCampaign:1\"}"), "Cheat", "Pass");

			Assert.Equal("{\"PlantCampaign\":[0,1,2],\"ZombieCampaign\":[0]}", JsonConvert.SerializeObject(Saved<Dictionary<string, List<int>>>("PvEProgress")));
		}

		[Fact]
		public void QuitIsAnsweredThenTheProgramQuits()
		{
			Start();

			AssertAnswer(Ask("{\"Type\":\"Quit\"}"), "Quit", "Pass");
			// The Quit answer arrives before the app quits, and the test sees quitRequested set.
			Assert.True(UnityEngine.Application.quitRequested);
		}

		[Fact]
		public void AddCardToInventoryCheatGivesTheCopiesAsNewCards()
		{
			Start();

			// A numeric Command is accepted as well. The parameter lists card ids before the colon
			// and a count after it, here two copies each of cards 24 and 30.
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":15,\"Parameter\":\"24,30:2\"}"), "Cheat", "Pass");

			PlayerInventory inventory = Saved<PlayerInventory>("PlayerInventory");
			Assert.Equal(2, inventory.Cards[24]);
			Assert.Equal(2, inventory.Cards[30]);
			// The added card id is also written to the NewCards file.
			Assert.Contains("\"24\"", File.ReadAllText(Path.Combine(DataFolder, "NewCards")));
		}

		[Fact]
		public void ACheatThatThrowsOrFindsNothingBoundIsAnsweredFail()
		{
			Start();

			// A parameter that is not a number fails with the parse exception's message. A command
			// whose signal has no binding fails with the binder's message. UnlockAllHeroes passes
			// and saves every hero.
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"AddCardToInventory\",\"Parameter\":\"sunflower\"}"), "Cheat", "Fail", "The input string 'sunflower' was not in a correct format.");
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"PerformanceMetrics\"}"), "Cheat", "Fail", "No binding for BravoNor.Cheats.ShowPerformanceMetricsSignal.");
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"UnlockAllHeroes\"}"), "Cheat", "Pass");
			Assert.Equal(new[] { "CptBrainz", "Gravemoss", "Penelopea", "Rustjaw", "Sunbell", "Thornwick" }, Saved<PlayerInventory>("PlayerInventory").Heroes.Keys.OrderBy(id => id));
		}

		[Fact]
		public void WinAndLoseGameCheatsEndTheGameInProgress()
		{
			Start();
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"WinGame\"}"), "Cheat", "Pass");
			// The first WinGame comes before any game exists and still passes. A GameRoot is then
			// created by hand, and its context's won and lost signals are recorded.
			var battle = (BaseContext)new GameObject("GameRoot").AddComponent<GameRoot>().context;
			var results = new List<MatchResult>();
			battle.injectionBinder.GetInstance<GameWonSignal>().AddListener(results.Add);
			battle.injectionBinder.GetInstance<GameLostSignal>().AddListener(results.Add);

			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"WinGame\"}"), "Cheat", "Pass");
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"LoseGame\"}"), "Cheat", "Pass");

			// Each cheat dispatched exactly one result, in the order the cheats were sent.
			Assert.Equal(new[] { MatchResult.PlayerWon, MatchResult.PlayerLost }, results);
			// GameDebugInfo reports the game's effect animation queue, which is empty here.
			Assert.Equal("EffectAnimationQueue []", (string)Ask("{\"Type\":\"Cheat\",\"Command\":\"GameDebugInfo\"}")["DebugInfo"]);
		}

		/// <summary>
		/// Tags add up, so setting a count twice leaves it at the count; skipping the tutorials sets
		/// each tutorial's linear quest progression in turn.
		/// </summary>
		[Fact]
		public void TagCheatsSetCountsAndSkipTutorialsRunsItsProgressionNodes()
		{
			IInjectionBinder binder = Start();
			var progressions = new List<int>();
			binder.GetInstance<SetQuestLinearProgressionSignal>().AddListener(progressions.Add);

			Ask("{\"Type\":\"Cheat\",\"Command\":\"SetGamesCompletedAsPlants\",\"Parameter\":\"3\"}");
			Ask("{\"Type\":\"Cheat\",\"Command\":\"SetGamesCompletedAsPlants\",\"Parameter\":\"3\"}");
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"SkipTutorials\"}"), "Cheat", "Pass");

			// SkipTutorials also sets IsOnboarded to 1.
			Dictionary<string, int> tags = Saved<User>("User").TagCounters;
			Assert.Equal(3, tags["WinCountSinceInstallAsPlant"]);
			Assert.Equal(1, tags["IsOnboarded"]);
			// Range(start, count), with count = TutorialForPartyPlay - TutorialForEnergyPopup,
			// gives every tag from TutorialForEnergyPopup up to but not including
			// TutorialForPartyPlay. For example, values 10 and 14 would give 10, 11, 12, 13.
			Assert.Equal(Enumerable.Range((int)UserTag.TutorialForEnergyPopup, UserTag.TutorialForPartyPlay - UserTag.TutorialForEnergyPopup), progressions);
		}

		[Fact]
		public void ContinuousScreenshotsAreBlankScreenSizedPngsCountedWhenStopped()
		{
			Start();
			// Stopping before any start still passes.
			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"StopContinuousScreenshots\"}"), "Cheat", "Pass");

			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"StartContinuousScreenshots\",\"Parameter\":\"1\"}"), "Cheat", "Pass");
			EngineLoop.RunFrames(25);
			JObject stopped = Ask("{\"Type\":\"Cheat\",\"Command\":\"StopContinuousScreenshots\"}");

			AssertAnswer(stopped, "Cheat", "Pass");
			Assert.Equal("3", (string)stopped["Screenshot"]);
			// The count after stopping is 3, and the file Screenshot2.png must exist in the
			// Screenshots folder.
			byte[] png = File.ReadAllBytes(Path.Combine(DataFolder, "Screenshots", "Screenshot2.png"));
			Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
			// The first four bytes are checked against the start of the PNG signature. The eight
			// bytes at offset 16, where the IHDR chunk holds width and height, are checked against
			// fixed values.
			Assert.Equal(new byte[] { 0, 0, 7, 128, 0, 0, 4, 56 }, png.Skip(16).Take(8));
		}

		/// <summary>
		/// In the team builder the touch presses the collection book's first card, pans it onto
		/// the team and releases it there: the card joins the deck. A camera the scene lacks makes
		/// no points.
		/// </summary>
		[Fact]
		public void DragAndDropDropsACardOntoTheTeamBuildersDeck()
		{
			Start();
			ClickWhenShown("ApplicationRoot/LandingScreen/LandingScreen/PlayButton");
			ClickWhenShown("ApplicationRoot/HeroSelect/HeroSelectScreen/DeckButton");
			ClickWhenShown("ApplicationRoot/DeckChoiceScreen/DeckChoiceScreen/Slot2");
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find(Counter) != null, 300, 5));
			Assert.Equal("0/40", GameObject.Find(Counter).GetComponent<TMP_Text>().text);

			JObject answer = Ask("{\"Type\":\"DragAndDrop\",\"StartX\":10,\"StartY\":-26,\"EndX\":0,\"EndY\":0}");

			AssertAnswer(answer, "DragAndDrop", "Pass");
			Assert.Equal("1/40", GameObject.Find(Counter).GetComponent<TMP_Text>().text);
			// A RenderInfo naming a camera the scene does not have makes the drag fail. The
			// failure message ends with a space.
			AssertAnswer(Ask("{\"Type\":\"DragAndDrop\",\"EndX\":2,\"RenderInfo\":\"camera:Overview\"}"), "DragAndDrop", "Fail", "Unable to process drag and drop ");
		}

		[Fact]
		public void DebugMenuListsTheScopesAndShowsTheDraperAttributes()
		{
			Start();
			Assert.Null(GameObject.Find(Menu));

			// The back-quote key toggles the menu: the first press opens it and a second press
			// closes it. Two frames run after each press.
			Input.PressKey(KeyCode.BackQuote);
			EngineLoop.RunFrames(2);
			Assert.Equal(new[] { "User >", "Performance >", "Metagame >", "Draper >", "Purchasing >", "Quest >", "Identity >" }, Labels("Debug"));
			// Items are found by name under each level's panel, and opening an item's level adds a
			// Scroll Rect named after it.
			Click(Menu + "Menu Level Debug Scroll Rect/ViewPort/Panel/Draper");
			Click(Menu + "Menu Level Draper Scroll Rect/ViewPort/Panel/Draper attributes");

			Assert.Contains("TeamBuilder : 0", Labels("Draper attributes"));
			Click(Menu + "Menu Level Debug Scroll Rect/ViewPort/Panel/Quest");
			// Opening Quest from the Debug level closes the Draper attributes level.
			Assert.Null(GameObject.Find(Menu + "Menu Level Draper attributes Scroll Rect"));
			Click(Menu + "Menu Level Quest Scroll Rect/ViewPort/Panel/Force unlock zombie HQ/Increment");
			// Increment switches the item on, and its label shows the new state.
			Assert.Equal(new[] { "Force unlock zombie HQ: On" }, Labels("Quest"));
			Input.PressKey(KeyCode.BackQuote);
			EngineLoop.RunFrames(2);
			Assert.Null(GameObject.Find(Menu));
		}

		/// <summary>
		/// During a game the PvP scope offers the local player's faction's cards; a pick is logged
		/// and comes first the next time the menu opens.
		/// </summary>
		[Fact]
		public void DebugMenuPicksTheNextCardDuringAGame()
		{
			Start();
			var battle = (BaseContext)new GameObject("GameRoot").AddComponent<GameRoot>().context;
			var player = new Entity { Id = 2 };
			player.AddComponent(new Player { PlayerId = "me", Faction = FactionType.Zombie });
			battle.injectionBinder.GetInstance<EntityModel>().Entities.Add(player);
			// LocalPlayerId is the entity's Id, 2, which is the player number the logged line
			// below names.
			battle.injectionBinder.GetInstance<GameModel>().LocalPlayerId = 2;
			var logs = new List<string>();
			// Collects every logged message, so the pick's log line can be found afterwards.
			UnityEngine.Application.logMessageReceived += (text, stack, type) => logs.Add(text);
			string pickLevel = Menu + "Menu Level Pick next card Scroll Rect/ViewPort/Panel/";

			Input.PressKey(KeyCode.BackQuote);
			EngineLoop.RunFrames(2);
			Click(Menu + "Menu Level Debug Scroll Rect/ViewPort/Panel/PvP");
			Click(Menu + "Menu Level PvP Scroll Rect/ViewPort/Panel/Pick next card");
			Assert.Equal("Black Bone Toss", Labels("Pick next card")[0]);
			Click(pickLevel + "Gray Shambler");
			// The menu is closed and opened again, so the pick list is read afresh.
			Input.PressKey(KeyCode.BackQuote);
			EngineLoop.RunFrames(2);
			Input.PressKey(KeyCode.BackQuote);
			EngineLoop.RunFrames(2);
			Click(Menu + "Menu Level Debug Scroll Rect/ViewPort/Panel/PvP");
			Click(Menu + "Menu Level PvP Scroll Rect/ViewPort/Panel/Pick next card");

			Assert.Contains("[GAME] Next card picked for player 2: 55", logs);
			// The picked card moves to the front, and the list keeps its 42 entries.
			Assert.Equal(new[] { "Gray Shambler", "Black Bone Toss" }, Labels("Pick next card").Take(2));
			Assert.Equal(42, Labels("Pick next card").Count);
		}

		[Fact]
		public void ResetPlayerClearsTheSavedDataAndShowsTheLandingScreenAgain()
		{
			IInjectionBinder binder = Start();
			// Cards, a tag and an open collection screen are set up first, so the reset has files,
			// a counter and a screen to clear.
			Ask("{\"Type\":\"Cheat\",\"Command\":\"AddCardToInventory\",\"Parameter\":\"24:2\"}");
			Ask("{\"Type\":\"Cheat\",\"Command\":\"SetGamesCompletedAsZombies\",\"Parameter\":\"2\"}");
			Click("ApplicationRoot/TopHUD/BottomHUD/CollectionButton");
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find("ApplicationRoot/CollectionScreen") != null, 100, 5));

			Input.PressKey(KeyCode.BackQuote);
			EngineLoop.RunFrames(2);
			Click(Menu + "Menu Level Debug Scroll Rect/ViewPort/Panel/User");
			Click(Menu + "Menu Level User Scroll Rect/ViewPort/Panel/Reset player");
			// The reset closes the collection screen and leaves the landing screen shown.
			Assert.True(EngineLoop.RunUntil(() => GameObject.Find("ApplicationRoot/CollectionScreen") == null, 100, 5));

			Assert.NotNull(GameObject.Find("ApplicationRoot/LandingScreen"));
			foreach (string file in new[] { "PlayerInventory", "NewCards", "User" })
			{
				Assert.False(File.Exists(Path.Combine(DataFolder, file)), file);
			}
			// Both the saved files and the live inventory and user service are cleared.
			Assert.False(binder.GetInstance<Inventory.PlayerInventoryHolder>().GetLocalPlayerInventory().Cards.ContainsKey(24));
			Assert.Equal(0, binder.GetInstance<Identity.UserService>().GetTagValue(UserTag.WinCountSinceInstallAsZombie));
		}

		/// <summary>
		/// In the editor a reset also clears the player prefs, keeping the log levels, under a new
		/// editor identity.
		/// </summary>
		[Fact]
		public void ResetPlayerInTheEditorClearsThePlayerPrefsButTheLogLevels()
		{
			Environment.SetEnvironmentVariable("UNITY_PLATFORM", "LinuxEditor");
			// The editor platform is set before Start, and Start(false) waits only for the server
			// port.
			Start(false);
			// Three prefs are set directly, so the reset's handling of each one can be checked.
			PlayerPrefs.SetString("LogLevels", "GAME=Debug");
			PlayerPrefs.SetString("EditorIdentifier", "first");
			PlayerPrefs.SetInt("Volume", 3);

			AssertAnswer(Ask("{\"Type\":\"Cheat\",\"Command\":\"ResetProfile\"}"), "Cheat", "Pass");

			Assert.Equal("GAME=Debug", PlayerPrefs.GetString("LogLevels"));
			Assert.False(PlayerPrefs.HasKey("Volume"));
			Assert.NotEqual("first", PlayerPrefs.GetString("EditorIdentifier"));
			Assert.Equal(32, PlayerPrefs.GetString("EditorIdentifier").Length);
		}
	}
}
