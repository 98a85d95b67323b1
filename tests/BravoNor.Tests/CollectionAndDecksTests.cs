/*
 * Drives the app's host through the clicks a person would make, then checks what the screens show
 * and what lands in the data folder. Each test calls Start, which resets the host, starts it and
 * waits for the landing screen. Calling Start again inside a test restarts over the same data
 * folder, so saved decks are read back from disk. Exceptions that Unity logs are collected by
 * OnLog and make RunUntil and Click fail at once. Some tests take services from the injection
 * binder that Start returns, to dispatch signals or to call validators, sorters and providers
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.CustomDeckList;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.HeroReward;
using BravoNor.HeroSelect;
using BravoNor.LocalDataStore;
using BravoNor.PVP;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.injector.api;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// The collection, hero select, deck choice and the team builder, from the host's start and
	/// the landing screen, with the clicks a person would make; then the rules they rest on.
	/// </summary>
	public class CollectionAndDecksTests : Scene
	{
		/// <summary>
		/// Path prefixes under ApplicationRoot; each one ends in a slash so that child names can be
		/// appended to it.
		/// </summary>
		private const string Collection = "CollectionScreen/CollectionScreen/View/";
		private const string CollectionContent = Collection + "Panel/CardCollectionPanel/Scroll/Content/";
		private const string HeroSelect = "HeroSelect/HeroSelectScreen/";
		private const string DeckChoice = "DeckChoiceScreen/DeckChoiceScreen/";
		private const string TeamBuilder = "TeamBuilder/TeamBuilderScreen/";
		private const string DeckSelector = "DeckSelector/DeckSelectorScreen/";
		private const string DeckEditor = "DeckEditor/DeckEditor/View/";

		/// <summary>
		/// Exception messages from Unity's log, filled by OnLog. xUnit builds a new instance for
		/// each test, so the list covers one test only, and any entry fails every later wait in
		/// that test.
		/// </summary>
		private readonly List<string> Exceptions = new List<string>();

		public CollectionAndDecksTests()
		{
			// Points Unity's temporary cache into the test's data folder, so the cache sits beside
			// the files the tests read back.
			System.Environment.SetEnvironmentVariable("UNITY_TEMPORARY_CACHE_PATH", Path.Combine(DataFolder, "cache"));
			// Removes the variable for this process, so the host starts without it.
			System.Environment.SetEnvironmentVariable("BRAVONOR_BUNDLE_SERVER_ROOT", null);
			// From here on every Unity log message passes through OnLog.
			UnityEngine.Application.logMessageReceived += OnLog;
		}

		private void OnLog(string condition, string stackTrace, LogType type)
		{
			// Only exceptions are kept; errors and warnings do not fail a test.
			if (type == LogType.Exception)
			{
				Exceptions.Add(condition);
			}
		}

		/// <summary>
		/// Starts the host and waits for the landing screen; a second call is a restart.
		/// </summary>
		private IInjectionBinder Start()
		{
			// RunUntil returns only once the play button exists, so the binder returned below
			// belongs to a context that has finished starting.
			Reset();
			Host.Host.Start();
			RunUntil(() => Find("LandingScreen/LandingScreen/PlayButton") != null);
			// The binder is read from the AppRoot component's context, cast to AppContext. Tests
			// use it to fetch the same instances the screens use.
			return ((BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<BravoNor.Application.AppRoot>().context).injectionBinder;
		}

		private void RunUntil(Func<bool> condition)
		{
			// The condition also ends the wait as soon as an exception has been logged, so a
			// failure is reported by the next assert as that exception rather than as "timed out".
			Assert.True(EngineLoop.RunUntil(() => condition() || Exceptions.Count > 0, 600, 5), "timed out");
			Assert.Empty(Exceptions);
		}

		private static GameObject Find(string path)
		{
			return GameObject.Find("ApplicationRoot/" + path);
		}

		private static string Text(string path)
		{
			GameObject found = Find(path);
			Assert.True(found != null, "nothing at " + path);
			// Prefers TextMeshPro text and falls back to the legacy UI Text component. If the
			// object has neither, this throws.
			return found.GetComponent<TMP_Text>() != null ? found.GetComponent<TMP_Text>().text : found.GetComponent<UnityEngine.UI.Text>().text;
		}

		private void Click(string path, string thenShown = null)
		{
			// Fails as soon as the click reports that nothing was hit.
			Assert.True(EventSystem.Click(Find(path)), "nothing to click at " + path);
			// Three frames let the click's handlers run before the exception list is checked.
			EngineLoop.RunFrames(3);
			Assert.Empty(Exceptions);
			if (thenShown != null)
			{
				// Waits until the screen the click should open has appeared, bounded by RunUntil's
				// limit.
				RunUntil(() => Find(thenShown) != null);
			}
		}

		/// <summary>
		/// Host.Tree prints a label's child on the next line, indented; the asserts match that
		/// layout with 18 spaces.
		/// </summary>
		private static string Indent(int spaces)
		{
			return new string(' ', spaces);
		}

		private void Escape()
		{
			Input.PressKey(KeyCode.Escape);
			// Escape acts as the back key; four frames let the screen close.
			EngineLoop.RunFrames(4);
		}

		private IInjectionBinder StartAtHeroSelect()
		{
			IInjectionBinder binder = Start();
			// The team's card list on hero select is the last thing to appear, so waiting for it
			// means the screen is ready.
			Click("LandingScreen/LandingScreen/PlayButton", HeroSelect + "Team/Cards");
			return binder;
		}

		private string CustomDecksFile
		{
			// Reads the saved file anew on each use, so asserts see what is on disk at that
			// moment. It throws if the file was never written.
			get { return File.ReadAllText(Path.Combine(DataFolder, "CustomDecks")); }
		}

		[Fact]
		public void TheCollectionShowsTheCardsOfTheDataFileByClassAndInspectsACardAndAHero()
		{
			Start();
			// Waits for the first card frame, then gives the other groups frames to lay out before
			// the tree is read.
			Click("TopHUD/BottomHUD/CollectionButton", CollectionContent + "CardGroup/CardHolder/CollectionCardFrame(Clone)");
			EngineLoop.RunFrames(20);

			string tree = Host.Host.Tree();
			foreach (string color in new[] { "Green", "Yellow", "Orange", "Blue", "Purple" })
			{
				Assert.Contains("\"" + color + "\"", tree);
			}
			Assert.DoesNotContain("\"Red\"", tree);
			// Owned copies (5 cards x 4 of each plant colour, 8 superpowers) and unowned cards.
			Assert.Contains("\"Cards\"\n" + Indent(18) + "Count [TextMeshProUGUI] \"108\"", tree);
			// Each header label is followed on the next line by its Count label, 18 spaces in.
			Assert.Contains("\"Cards to find\"\n" + Indent(18) + "Count [TextMeshProUGUI] \"9\"", tree);

			// The first group drawn is the last laid out: the unowned purple cards; its last card
			// is the purple legendary.
			Click(CollectionContent + "CardGroup/CardHolder/CollectionCardFrame(Clone)");
			// The first click on a card shows its button underlay; Button1 on that underlay opens
			// the inspection overlay.
			Click(CollectionContent + "CardGroup/CardHolder/CollectionCardFrame(Clone)/CollectionCardButtonUnderlay(Clone)/Button1", "CardInspectionOverlay/CardInspectionOverlay");
			Assert.Equal("Purple Elder Tree", Text("CardInspectionOverlay/CardInspectionOverlay/Name"));
			Assert.Equal("R4 Plant, cost 6, 6/7", Text("CardInspectionOverlay/CardInspectionOverlay/Stats"));
			// Escape closes the overlay, and the whole overlay object is gone afterwards.
			Escape();
			Assert.Null(Find("CardInspectionOverlay"));

			// A hero the player does not own opens the overlay with its Locked child shown.
			Click(CollectionContent + "CollectionHeroPanel(Clone)/Rows/RowTemplate(Clone)/Sunbell", "CardInspectionOverlay/CardInspectionOverlay/Locked");
			Assert.Equal("Sunbell", Text("CardInspectionOverlay/CardInspectionOverlay/Name"));
			Click("CardInspectionOverlay/CardInspectionOverlay/CloseButton");

			// Switching to the zombie side replaces the colour groups: Red appears and the plant
			// colours go.
			Click(Collection + "ZombieButton");
			EngineLoop.RunFrames(20);
			tree = Host.Host.Tree();
			Assert.Contains("\"Red\"", tree);
			Assert.DoesNotContain("\"Green\"", tree);

			Click(Collection + "BackButton", "LandingScreen/LandingScreen");
			Assert.Null(Find("CollectionScreen"));
		}

		[Fact]
		public void CardsReceivedShowAsNewInTheCollectionUntilThePlayerLeavesIt()
		{
			IInjectionBinder binder = Start();
			// The dictionary maps card id to copies: one of card 6 and two of card 1, three in
			// all. That total gives the "+3" badge on the plant button, and no badge appears on
			// the zombie button.
			binder.GetInstance<BravoNor.Inventory.AddCardsToLocalPlayerInventorySignal>().Dispatch(new Dictionary<int, int> { { 6, 1 }, { 1, 2 } });

			Click("TopHUD/BottomHUD/CollectionButton", CollectionContent + "CardGroup");
			EngineLoop.RunFrames(20);
			Assert.Contains("\"New cards\"", Host.Host.Tree());
			Assert.Equal("+3", Text(Collection + "PlantButton/NewBadge/Label"));
			Assert.Null(Find(Collection + "ZombieButton/NewBadge"));

			// Leaving the collection clears the new marks, so the second visit has no "New cards"
			// group.
			Click(Collection + "BackButton", "LandingScreen/LandingScreen");
			Click("TopHUD/BottomHUD/CollectionButton", CollectionContent + "CardGroup");
			EngineLoop.RunFrames(20);
			Assert.DoesNotContain("\"New cards\"", Host.Host.Tree());
		}

		[Fact]
		public void HeroSelectShowsTheHeroAndItsDeckAndPlayStartsTheMatch()
		{
			IInjectionBinder binder = StartAtHeroSelect();
			bool matchAsked = false;
			// The listener only records that matchmaking was asked for.
			binder.GetInstance<StartPvpMatchmakingSignal>().AddListener(() => matchAsked = true);

			Assert.Equal("Penelopea", Text(HeroSelect + "HeroName"));
			Assert.Equal("Penelopea's Team", Text(HeroSelect + "DeckButton/DeckName"));
			Assert.Equal("2/3", Text(HeroSelect + "HeroPicker/Count"));
			string tree = Host.Host.Tree();
			Assert.Contains("\"Green Sprout\"", tree);
			Assert.Contains("\"Penelopea Signature Strike\"", tree);
			Assert.DoesNotContain("\"Orange Sprout\"", tree);
			// The saved local data holds Plant as the PvP faction from the first start.
			Assert.Equal(FactionType.Plant, binder.GetInstance<LocalDataProvider>().LoadOrCreate().PvpFaction);

			Click(HeroSelect + "HeroPicker/SelectedHero");
			// Opening the picker and choosing Thornwick reloads the team shown. The tree is polled
			// until the orange cards are in it, because the reload takes frames.
			Click(HeroSelect + "HeroPicker/Options/Thornwick");
			RunUntil(() => Host.Host.Tree().Contains("\"Orange Sprout\""));
			Assert.Equal("Thornwick", Text(HeroSelect + "HeroName"));
			Assert.DoesNotContain("\"Green Sprout\"", Host.Host.Tree());

			Click(HeroSelect + "PlayButton");
			Assert.True(matchAsked);
			// GameConfig keeps the hero chosen when Play was pressed.
			Assert.Equal("Thornwick", binder.GetInstance<GameConfig>().PlayerSelectionData.HeroId);
		}

		[Fact]
		public void ANewTeamTooSmallShowsThePopupThenAutofilledIsSavedAndListedAfterARestart()
		{
			StartAtHeroSelect();
			// An empty slot shows CreateLabel. Tapping it opens the team builder with a new team
			// named Team_1 and a count of 0 out of 40.
			Click(HeroSelect + "DeckButton", DeckChoice + "Slot2/CreateLabel");
			Click(DeckChoice + "Slot2", TeamBuilder + "DeckCounter");
			Assert.Equal("Team_1", Text(TeamBuilder + "DeckName"));
			Assert.Equal("0/40", Text(TeamBuilder + "DeckCounter"));

			// Done with too few cards opens the popup instead of leaving the builder.
			Click(TeamBuilder + "DoneButton", "UnknownScreenName/TeamTooSmallPopup");
			Assert.Equal("You have 0 teammates.", Text("UnknownScreenName/TeamTooSmallPopup/NumInDeck"));
			// Autofill fills the team to the full 40, and Done then saves it and returns to hero
			// select.
			Click("UnknownScreenName/TeamTooSmallPopup/AutofillButton");
			Assert.Equal("40/40", Text(TeamBuilder + "DeckCounter"));
			Click(TeamBuilder + "DoneButton", HeroSelect + "Team/Cards");
			Assert.Equal("Team_1", Text(HeroSelect + "DeckButton/DeckName"));
			// The saved file stores the team under a key that holds the hero's name, while the
			// screens show Team_1.
			Assert.Contains("\"Team_Penelopea_1\"", CustomDecksFile);

			// The restart shows the saved team in slot 2 and moves the empty "New team" slot on to
			// slot 3.
			Start();
			Click("LandingScreen/LandingScreen/PlayButton", HeroSelect + "Team/Cards");
			Click(HeroSelect + "DeckButton", DeckChoice + "Slot2/DeckName");
			Assert.Equal("Team_1", Text(DeckChoice + "Slot2/DeckName"));
			Assert.Equal("New team", Text(DeckChoice + "Slot3/CreateLabel"));
		}

		[Fact]
		public void ADeletedTeamIsGoneFromDeckChoiceAndStaysGoneAfterARestart()
		{
			StartAtHeroSelect();
			Click(HeroSelect + "DeckButton", DeckChoice + "Slot2/CreateLabel");
			Click(DeckChoice + "Slot2", TeamBuilder + "DeckCounter");
			// Leaving the builder with Escape, without Done, still keeps the team; it is listed in
			// slot 2 afterwards.
			Escape();
			RunUntil(() => Find(HeroSelect + "Team/Cards") != null);
			Click(HeroSelect + "DeckButton", DeckChoice + "Slot2/DeckName");
			Assert.Equal("Team_1", Text(DeckChoice + "Slot2/DeckName"));

			// The trash button asks for confirmation before deleting.
			Click(DeckChoice + "Slot2/Trash", "DeleteConfirmScreen/DeleteConfirmScreen");
			Click("DeleteConfirmScreen/DeleteConfirmScreen/YesButton");
			// Frames for the confirm screen to close and the slot to redraw as empty.
			EngineLoop.RunFrames(5);
			Assert.Null(Find("DeleteConfirmScreen"));
			Assert.NotNull(Find(DeckChoice + "Slot2/CreateLabel"));
			// The deleted team's display name is no longer in the saved file.
			Assert.DoesNotContain("Team_1", CustomDecksFile);

			// After the restart slot 2 is still empty, so the delete was persisted.
			Start();
			Click("LandingScreen/LandingScreen/PlayButton", HeroSelect + "Team/Cards");
			Click(HeroSelect + "DeckButton", DeckChoice + "Slot2/CreateLabel");
			Assert.Null(Find(DeckChoice + "Slot2/DeckName"));
		}

		[Fact]
		public void StarterCardsAreFoundOnlyForAColourNoHeroOwnedBeforeTheRewardHad()
		{
			IInjectionBinder binder = Start();
			LocalData localData = binder.GetInstance<LocalDataProvider>().GetLocalData();
			// Marks cards 11, 16 and 1 as seen, straight in the local data and without a screen.
			localData.SeenCards.UnionWith(new[] { 11, 16, 1 });
			UnlockedStarterCardFinder finder = binder.GetInstance<UnlockedStarterCardFinder>();

			// Orange is Thornwick's, owned before a reward of Penelopea; green only Penelopea's.
			Assert.Empty(finder.FindUnlockedStarterCardsForColor(CardColor.Orange, new List<string> { "Penelopea" }));
			// Green yields four copies of card 1. Orange yields nothing, because the player owned
			// Orange's hero before the reward.
			Assert.Equal(new[] { 1, 1, 1, 1 }, finder.FindUnlockedStarterCardsForColor(CardColor.Green, new List<string> { "Penelopea" }));
		}

		[Fact]
		public void TheValidatorShowsTooSmallOutsideFortyToSixtyOrUnderFourSuperpowersAndWarnsAboveForty()
		{
			IInjectionBinder binder = Start();
			CustomDeckValidator validator = binder.GetInstance<CustomDeckValidator>();
			var tooSmall = new List<TeamTooSmallBoxParameters>();
			var warnings = new List<GenericYesNoMessageBoxParameters>();
			binder.GetInstance<ShowTeamTooSmallSignal>().AddListener(tooSmall.Add);
			binder.GetInstance<ShowGenericYesNoMessageBoxSignal>().AddListener(warnings.Add);
			int played = 0;
			// Builds a deck of `main` copies of card 1 and `powers` copies of card 61.
			Func<int, int, DeckData> deck = (main, powers) => new DeckData
			{
				MainDeckCardIds = Enumerable.Repeat(1, main).ToList(),
				SuperpowerPoolCardIds = Enumerable.Repeat(61, powers).ToList()
			};

			// 39 teammates fails with Teammates missing and a count of 39. 3 superpowers fails
			// with Superpowers missing and a count of 3.
			validator.ValidateCustomDeck(deck(39, 4), null, null, () => played++);
			validator.ValidateCustomDeck(deck(40, 3), null, null, () => played++);
			Assert.Equal(new[] { TeamTooSmallBoxParameters.MissingDeckComponent.Teammates, TeamTooSmallBoxParameters.MissingDeckComponent.Superpowers }, tooSmall.Select(p => p.TheMissingDeckComponent));
			Assert.Equal(new[] { 39, 3 }, tooSmall.Select(p => p.NumCardsCurrentlyInDeck));

			// 60 cards raises the yes/no warning and waits for an answer, so nothing is played. 61
			// cards is a third too-small popup. The play callback therefore still has not run.
			validator.ValidateCustomDeck(deck(60, 4), null, null, () => played++);
			validator.ValidateCustomDeck(deck(61, 4), null, null, () => played++);
			Assert.Equal(3, tooSmall.Count);
			Assert.Single(warnings);
			Assert.Equal(0, played);

			// Exactly 40 cards and 4 superpowers passes with no popup and runs the play callback
			// once.
			validator.ValidateCustomDeck(deck(40, 4), null, null, () => played++);
			Assert.Equal(1, played);
		}

		[Fact]
		public void CardsSortByTheInstructionsInTurnAndNewCardsComeFirst()
		{
			IInjectionBinder binder = Start();
			// The sorter compares card ids by each instruction in turn: cost descending first,
			// then name ascending to break ties.
			var byCostThenName = new DeckEditorCardSorter(binder.GetInstance<CardDataProvider>(), binder.GetInstance<LocalizationMapper>(), new List<DeckEditorCardSorter.SortInstruction>
			{
				new DeckEditorCardSorter.SortInstruction { Key = DeckEditorCardSorter.SortKey.Cost, Descending = true },
				new DeckEditorCardSorter.SortInstruction { Key = DeckEditorCardSorter.SortKey.Name }
			});
			// Costs 6, 2, 2, 1 and 2: Green Pollen Burst before Green Seedling at cost 2.
			var cards = new List<int> { 6, 2, 3, 1, 8 };
			cards.Sort(byCostThenName);
			// Card 6, at cost 6, comes first. The three cards at cost 2 (3, 2 and 8) follow in
			// name order. Card 1, at cost 1, comes last.
			Assert.Equal(new[] { 6, 3, 2, 8, 1 }, cards);

			// Ids in the new set {8, 1} come first, ordered by the default int comparer as 1 then
			// 8. The rest keep the cost-then-name order: 6, 3, 2.
			cards.Sort(new SplitNewAndOldDeckEditorCardSorter(Comparer<int>.Default, byCostThenName, new HashSet<int> { 8, 1 }));
			Assert.Equal(new[] { 1, 8, 6, 3, 2 }, cards);
		}

		[Fact]
		public void TheCollectionsDecksButtonOpensADeckInTheDeckEditorWhereACardAddedIsSavedAndReadBack()
		{
			IInjectionBinder binder = Start();
			// Thornwick's orange and blue cards, four of each but one Orange Sprout short.
			var deck = new DeckData { MainDeckCardIds = new[] { 13, 14, 15, 16, 17, 19, 20, 21, 22, 23 }.SelectMany(id => Enumerable.Repeat(id, 4)).Skip(1).ToList() };
			// Saved for Thornwick with the display name "Short" under the file name "Team_Short".
			binder.GetInstance<CustomDeckListProvider>().PersistDeck("Thornwick", deck, "Short", "Team_Short", null);

			Click("TopHUD/BottomHUD/CollectionButton", Collection + "DecksButton");
			Click(Collection + "DecksButton", DeckSelector + "Slot1/DeckName");
			Assert.Equal("Short", Text(DeckSelector + "Slot1/DeckName"));
			Click(DeckSelector + "Slot1", DeckEditor + "Header/InfoBar/Count");
			Assert.Equal("39/40", Text(DeckEditor + "Header/InfoBar/Count"));

			// The collection's only copy left, the fourth Orange Sprout, is tapped and added.
			CardGroupView owned = Find(DeckEditor + "Panel").GetComponent<DeckAndCollectionView>().GetCardGroupViews(CardLocation.Owned)[0];
			// The owned group holds only the one copy left in the collection, so its count settles
			// at 1 once it has loaded.
			RunUntil(() => owned.GetCardCount() == 1);
			GameObject card = owned.GetCardFrameView(owned.GetAllCardViewIds()[0]).gameObject;
			Assert.True(EventSystem.Click(card));
			EngineLoop.RunFrames(3);
			// The first tap shows the underlay, whose Button1 reads "Add" for a card that can go
			// in the deck.
			Assert.Equal("Add", card.transform.Find("CollectionCardButtonUnderlay(Clone)/Button1/Label").GetComponent<TMP_Text>().text);
			Assert.True(EventSystem.Click(card.transform.Find("CollectionCardButtonUnderlay(Clone)/Button1").gameObject));
			EngineLoop.RunFrames(3);
			Assert.Equal("40/40", Text(DeckEditor + "Header/InfoBar/Count"));
			Click(DeckEditor + "BackButton", Collection + "DecksButton");
			Assert.Null(Find("DeckEditor"));
			// The deck saved is the one selected to play with, and its hero.
			Click(Collection + "BackButton", "LandingScreen/LandingScreen");
			Click("LandingScreen/LandingScreen/PlayButton", HeroSelect + "Team/Cards");
			Assert.Equal("Thornwick", Text(HeroSelect + "HeroName"));
			Assert.Equal("Short", Text(HeroSelect + "DeckButton/DeckName"));

			// After the restart the editor reads 40 of 40, so the added card was saved to disk.
			Start();
			Click("TopHUD/BottomHUD/CollectionButton", Collection + "DecksButton");
			Click(Collection + "DecksButton", DeckSelector + "Slot1/DeckName");
			Click(DeckSelector + "Slot1", DeckEditor + "Header/InfoBar/Count");
			Assert.Equal("40/40", Text(DeckEditor + "Header/InfoBar/Count"));
		}

		[Fact]
		public void DecksAreKeptByFileNameInTheCustomDecksFileAndReadBackOnANewStart()
		{
			IInjectionBinder binder = Start();
			CustomDeckListProvider decks = binder.GetInstance<CustomDeckListProvider>();
			var deck = new DeckData { MainDeckCardIds = { 1, 2 }, SuperpowerPoolCardIds = { 61 } };

			// Decks are keyed by file name, so the second call renames Team_A instead of adding a
			// deck. Team_B, saved with an empty name, is not among Penelopea's lists: only
			// "Renamed" is listed.
			decks.PersistDeck("Penelopea", deck, "First", "Team_A", null);
			decks.PersistDeck("Penelopea", deck, "Renamed", "Team_A", null);
			decks.PersistDeck("Penelopea", deck, "", "Team_B", null);
			decks.PersistDeck("Thornwick", deck, "Other", "Team_C", null);
			Assert.Equal(new[] { "Renamed" }, decks.GetDeckListsForHero("Penelopea").Select(d => d.DeckName));

			// The deck is cleared once by its display name and once by its file name; after the
			// restart Thornwick has no deck left.
			decks.ClearDeckAndPersist("Other");
			decks.ClearDeckAndPersist("Team_C");

			binder = Start();
			decks = binder.GetInstance<CustomDeckListProvider>();
			BravoNor.Engine.Data.CustomDeckList read = decks.GetDeckListsForHero("Penelopea").Single(d => d.DeckFileName == "Team_A");
			Assert.Equal("Renamed", read.DeckName);
			// Cards lists the main deck ids first, then the superpower ids.
			Assert.Equal(new[] { 1, 2, 61 }, read.Cards);
			Assert.Empty(decks.GetDeckListsForHero("Thornwick"));
		}
	}
}
