/*
 * Drives the host through the store, pack opening, collection recycling and the ad screens, and
 * also posts straight to the game server over HTTP. ServerScene supplies Server, ServerUrl and the
 * data folder. Each test starts the host with Start, waits with RunUntil and reads the saved
 * PlayerInventory file to see what was persisted. Every Unity log line is kept in Logs under a
 * lock; RunUntil stops at the first exception, and one test checks an ordinary log line. Dispose
 * unhooks the log handler and clears the rewarded-video fill flag, so no later test finds an ad
 * already filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using BravoNor.Common;
using BravoNor.CollectionScreen;
using BravoNor.CopernicusEvents;
using BravoNor.DeckEditor;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using BravoNor.Purchasing;
using BravoNor.Store;
using BravoNor.Supersonic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using SupersonicSdk;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace BravoNor.Tests
{
	/// <summary>
	/// The store (the starter packs opened, the pack preview), recycling extra cards against the
	/// game server stand-in, the ad screens and a purchase's inventory, from the host's start; then
	/// the rules of the pack preview and of the server's sale.
	/// </summary>
	public class PacksStoreAndRecyclingTests : ServerScene, IDisposable
	{
		private const string FatStacks = "PackOpeningScreen/PackOpeningFatStacksScreen/";
		private const string Summary = FatStacks + "SummaryAttach/PackOpeningSummaryScreen(Clone)/Panel/";
		private const string Collection = "CollectionScreen/CollectionScreen/View/";
		private const string SellAll = Collection + "Panel/CardCollectionPanel/Scroll/Content/SellAll/";
		private const string Recycle = "RecycleExtraCardsPrompt/RecycleExtraCardsScreen/";
		private const string Ads = "AdOverview/AdOverviewScreen/";

		/// <summary>
		/// Every Unity log line, stored as its LogType name, a space and the message. It is locked
		/// wherever it is read or written.
		/// </summary>
		private readonly List<string> Logs = new List<string>();

		public PacksStoreAndRecyclingTests()
		{
			Environment.SetEnvironmentVariable("BRAVONOR_BUNDLE_SERVER_ROOT", null);
			UnityEngine.Application.logMessageReceived += OnLog;
		}

		/// <summary>
		/// Because the class lists IDisposable again, the interface maps to this method even though
		/// it hides the base Dispose with new. The base Dispose is still called, last.
		/// </summary>
		public new void Dispose()
		{
			UnityEngine.Application.logMessageReceived -= OnLog;
			// Undoes the fill flag that the ad test sets.
			SupersonicAgent.SetRewardedVideoFilled(false);
			base.Dispose();
		}

		private void OnLog(string condition, string stackTrace, LogType type)
		{
			lock (Logs)
			{
				Logs.Add(type + " " + condition);
			}
		}

		private IInjectionBinder Start()
		{
			Reset();
			Host.Host.Start();
			RunUntil(() => Find("LandingScreen/LandingScreen/PlayButton") != null);
			return ((BravoNor.Application.AppContext)GameObject.Find("ApplicationRoot").GetComponent<BravoNor.Application.AppRoot>().context).injectionBinder;
		}

		private void RunUntil(Func<bool> condition)
		{
			// Ends the wait early on any logged exception, then fails with it.
			Assert.True(EngineLoop.RunUntil(() => condition() || Exceptions().Any(), 600, 5), "timed out");
			Assert.Empty(Exceptions());
		}

		private IEnumerable<string> Exceptions()
		{
			lock (Logs)
			{
				// ToList inside the lock returns a snapshot, so callers never enumerate Logs while
				// a new line is being added.
				return Logs.Where(l => l.StartsWith("Exception")).ToList();
			}
		}

		private static GameObject Find(string path)
		{
			return GameObject.Find("ApplicationRoot/" + path);
		}

		private static string Text(string path)
		{
			GameObject found = Find(path);
			Assert.True(found != null, "nothing at " + path);
			// Expects a TextMeshPro component and throws if the object has none.
			return found.GetComponent<TMP_Text>().text;
		}

		private void Click(string path, string thenShown = null)
		{
			Assert.True(EventSystem.Click(Find(path)), "nothing to click at " + path);
			EngineLoop.RunFrames(3);
			// Unlike RunUntil, a click with no expected screen checks no exceptions.
			if (thenShown != null)
			{
				RunUntil(() => Find(thenShown) != null);
			}
		}

		private PlayerInventory SavedInventory()
		{
			// Reads the inventory from disk on each call, so asserts see what was saved and not
			// just what is in memory.
			return JsonConvert.DeserializeObject<PlayerInventory>(File.ReadAllText(Path.Combine(DataFolder, "PlayerInventory")));
		}

		/// <summary>
		/// The store opens the starter inventory's two packs: the big pack is tapped open, then the
		/// summary's Continue is tapped (it answers once the reveal is over) until the screen goes.
		/// </summary>
		private void OpenTheStarterPacks()
		{
			Click("TopHUD/BottomHUD/StoreButton", FatStacks + "Scene/Interaction/TapToOpen");
			// The count label reads "x2" once both starter packs are waiting.
			RunUntil(() => Text(FatStacks + "Scene/Interaction/Count") == "x2");
			Click(FatStacks + "Scene/Interaction/TapToOpen");
			RunUntil(() => Find(Summary + "CardCollectionPanel/Scroll/Content/CardGroup/CardHolder/SummaryCardHolder(Clone)(Clone)/CollectionCardFrame(Clone)") != null);
			// Taps Continue on each poll until the button is gone. The condition is true only when
			// it can no longer be found.
			RunUntil(() =>
			{
				GameObject continueButton = Find(Summary + "CardCollectionPanel/Scroll/Content/ContinueHolder/ContinueButton");
				if (continueButton != null)
				{
					EventSystem.Click(continueButton);
				}
				return continueButton == null;
			});
		}

		[Fact]
		public void TheStarterPacksAreOpenedFromTheStoreAndTheirCardsAreInTheCollectionAfterARestart()
		{
			IInjectionBinder binder = Start();
			List<CopernicusGameCurrencyEvent> metrics = new List<CopernicusGameCurrencyEvent>();
			binder.GetInstance<SendCopernicusGameCurrencyEventSignal>().AddListener(metrics.Add);

			Click("TopHUD/BottomHUD/StoreButton", FatStacks + "Scene/Interaction/TapToOpen");
			RunUntil(() => Text(FatStacks + "Scene/Interaction/Count") == "x2");
			Click(FatStacks + "Scene/Interaction/TapToOpen");
			// The big pack view goes away once it has been opened. The summary's first card frame
			// appears after that.
			RunUntil(() => Find(FatStacks + "Scene/BigPackPositioner/Attach/PackView(Clone)") == null);
			RunUntil(() => Find(Summary + "CardCollectionPanel/Scroll/Content/CardGroup/CardHolder/SummaryCardHolder(Clone)(Clone)/CollectionCardFrame(Clone)") != null);
			EngineLoop.RunFrames(60);
			string tree = Host.Host.Tree();
			Assert.Contains("\"Common cards\"", tree);
			Assert.Contains("\"Legendary cards\"", tree);
			// Five card frames, one "x2" and two "New!" labels. Together with the duplicate that
			// makes six cards, which matches the six card metrics checked below.
			Assert.Equal(5, CountOccurrences(tree, "CollectionCardFrame(Clone)"));
			Assert.Equal(1, CountOccurrences(tree, "\"x2\""));
			Assert.Equal(2, CountOccurrences(tree, "\"New!\""));
			Assert.Equal(6, Find("PackOpeningScreen").GetComponentsInChildren<ParticleSystem>().Sum(p => p.particleCount));

			Click(Summary + "CardCollectionPanel/Scroll/Content/ContinueHolder/ContinueButton");
			RunUntil(() => Find("PackOpeningScreen") == null);
			PlayerInventory saved = SavedInventory();
			Assert.Empty(saved.UnopenedBoosterPacks);
			// Saved copies for card ids 1, 3, 6, 12 and 31, in that order.
			Assert.Equal(new[] { 6, 5, 1, 1, 5 }, new[] { 1, 3, 6, 12, 31 }.Select(id => saved.Cards[id]));
			// Two starter packs are spent at -1 each, and six cards come from opened packs. The
			// last event for card 1 reports a balance of 6, the same as the saved count.
			Assert.Equal(2, metrics.Count(m => m.Type == CopernicusGameCurrencyType.Pack && m.Amount == -1 && m.SubType == "starter"));
			Assert.Equal(6, metrics.Count(m => m.Type == CopernicusGameCurrencyType.Card && m.Source == CopernicusGameCurrencySource.OpenedPack));
			Assert.Equal(6, metrics.Last(m => m.SubType == "1").CurrentBalanceAfterEvent);

			Start();
			Click("TopHUD/BottomHUD/CollectionButton", Collection + "Panel/CardCollectionPanel/Scroll/Content/CardGroup");
			CollectionScreenCollectionPanelView panel = Find(Collection + "Panel").GetComponent<CollectionScreenCollectionPanelView>();
			BravoNor.UI.CardGroupView newCards = panel.GetCardGroupViews(CardLocation.Owned)[panel.GetGroupIndexForNewCards()];
			List<string> shown = newCards.GetAllCardViewIds().Select(id => newCards.GetCardHolder(id).GetComponent<AutomationFindable>().AutomationId).ToList();
			// Every new card shown must be one of these four automation ids.
			Assert.Subset(new HashSet<string>(shown), new HashSet<string> { "card_1", "card_3", "card_6", "card_12" });
		}

		private static int CountOccurrences(string text, string part)
		{
			// Counts non-overlapping matches from the length the text loses. For example, removing
			// "ab" from "abab" shortens it by 4, and 4 / 2 gives 2. An empty part would divide by
			// zero.
			return (text.Length - text.Replace(part, "").Length) / part.Length;
		}

		[Fact]
		public void WithNoPackWaitingTheStorePreviewsThePacksOnOfferAndCloses()
		{
			IInjectionBinder binder = Start();
			// With no pack left to open, the store button opens the preview instead of the opening
			// screen.
			binder.GetInstance<PlayerInventoryHolder>().GetLocalPlayerInventory().UnopenedBoosterPacks.Clear();

			Click("TopHUD/BottomHUD/StoreButton", "PackPreview/PackPreviewScreen/Attach/PackPreviewView(Clone)");
			RunUntil(() => Find("PackPreview/PackPreviewScreen/Attach/PackPreviewView(Clone)/Panel/CardCollectionPanel/Scroll/Content/CardGroup/CardHolder") != null);
			Assert.Equal("This pack could include", Text("PackPreview/PackPreviewScreen/Attach/PackPreviewView(Clone)/Header"));
			PackPreviewPanelView panel = Find("PackPreview/PackPreviewScreen/Attach/PackPreviewView(Clone)/Panel").GetComponent<PackPreviewPanelView>();
			Assert.Equal(new[] { 1, 0, 10 }, panel.GetCardGroupViews(CardLocation.Unowned).Select(g => g.GetCardCount()));
			Assert.Equal(2, panel.GetHeroGroupViews()[1].GetComponentsInChildren<BravoNor.UI.CardCollectionHeroIconView>().Length);
			string tree = Host.Host.Tree();
			Assert.Contains("\"Guaranteed\"", tree);
			Assert.Contains("\"Legendary cards\"", tree);

			Click("PackPreview/PackPreviewScreen/CloseButton");
			RunUntil(() => Find("PackPreview") == null);
		}

		[Fact]
		public void TheExtraCardsAreSoldThroughTheGameServerAndTheSyncedSparksAndCardsAreSaved()
		{
			Start();
			OpenTheStarterPacks();
			Click("TopHUD/BottomHUD/CollectionButton", SellAll + "SellButton");
			// Cards 1, 3 and 31 drop from 6, 5 and 5 copies to 4 each, selling 2 + 1 + 1 = 4 extra
			// cards for 35 sparks. The same numbers appear in the request body checked at the end.
			RunUntil(() => Text(SellAll + "SellButton/Label") == "Recycle 4 extra cards");
			Assert.Equal("+35", Text(SellAll + "Sparks"));

			Click(SellAll + "SellButton", Recycle + "Prompt/RecycleButton");
			Assert.Equal("Recycle 4 extra cards for sparks?", Text(Recycle + "Prompt/Count"));
			Assert.Equal("+35", Text(Recycle + "Prompt/Sparks"));
			Click(Recycle + "Prompt/RecycleButton");
			RunUntil(() => SavedInventory().Sparks == 35);
			Assert.Equal(new[] { 4, 4, 4 }, new[] { 1, 3, 31 }.Select(id => SavedInventory().Cards[id]));
			RunUntil(() => Find(SellAll + "SellButton") == null);
			Assert.Null(Find(Recycle + "Prompt"));
			// Waits until no card shows "x6" any more, that is, until card 1's count has been
			// redrawn.
			RunUntil(() => !Host.Host.Tree().Contains("\"x6\""));
			Click(Recycle + "Confirmation/ContinueButton");
			RunUntil(() => Find("RecycleExtraCardsPrompt") == null);
			Assert.Single(Server.Log, l => l.Contains("POST /crafting/v1/craftSell {\"cards\":{\"1\":2,\"3\":1,\"31\":1}} -> 200"));
		}

		[Fact]
		public void ASaleThatFailsShowsTheErrorAndLeavesTheCardsAndTheScreen()
		{
			Start();
			OpenTheStarterPacks();
			// With the server stopped the sale request cannot succeed, so the error box is shown.
			Server.Stop();
			Click("TopHUD/BottomHUD/CollectionButton", SellAll + "SellButton");
			Click(SellAll + "SellButton", Recycle + "Prompt/RecycleButton");
			Click(Recycle + "Prompt/RecycleButton", "GenericMessageBox/GenericMessageBox");
			Assert.Equal("Something went wrong. Please try again later.", Text("GenericMessageBox/GenericMessageBox/Message"));

			Click("GenericMessageBox/GenericMessageBox/Button");
			RunUntil(() => Find("GenericMessageBox") == null);
			Assert.NotNull(Find(Recycle + "Prompt/RecycleButton"));
			// A failed sale saves neither sparks nor card changes.
			Assert.Equal(0, SavedInventory().Sparks);
			Assert.Equal(6, SavedInventory().Cards[1]);
		}

		[Fact]
		public void TheAdScreensOpenAndCloseAndWatchingNeedsAFilledAd()
		{
			IInjectionBinder binder = Start();
			binder.GetInstance<ShowAdOverviewScreenSignal>().Dispatch();
			RunUntil(() => Find(Ads + "Overview/WatchAdButton/Label") != null);
			EngineLoop.RunFrames(3);
			// Without a filled ad the button reads "No ads available", and tapping it opens no ad
			// screen.
			Assert.Equal("No ads available", Text(Ads + "Overview/WatchAdButton/Label"));
			Click(Ads + "Overview/WatchAdButton");
			Assert.Null(Find("FakeAd"));
			Click(Ads + "CloseButton");
			RunUntil(() => Find("AdOverview") == null);

			// With the flag set, the overview offers an ad. Closing the ad fires the closed signal
			// once and swaps the overview for the reward view.
			SupersonicAgent.SetRewardedVideoFilled(true);
			int closed = 0;
			binder.GetInstance<FakeAdScreenClosedSignal>().AddListener(() => closed++);
			binder.GetInstance<ShowAdOverviewScreenSignal>().Dispatch();
			RunUntil(() => Find(Ads + "Overview/WatchAdButton/Label") != null);
			EngineLoop.RunFrames(3);
			Assert.Equal("Watch an ad", Text(Ads + "Overview/WatchAdButton/Label"));
			Click(Ads + "Overview/WatchAdButton", "FakeAd/FakeAdScreen/CloseButton");
			Click("FakeAd/FakeAdScreen/CloseButton");
			RunUntil(() => Find("FakeAd") == null);
			Assert.Equal(1, closed);
			Assert.NotNull(Find(Ads + "Reward/CollectButton"));
			Assert.Null(Find(Ads + "Overview"));
			Click(Ads + "CloseButton");
			RunUntil(() => Find("AdOverview") == null);
		}

		/// <summary>
		/// A signal of this test's own, so that the command can be bound and dispatched here.
		/// </summary>
		private class PurchaseSignal : Signal
		{
		}

		[Fact]
		public void InventoryReceivedFromAPurchaseOnlyLogsAndLeavesTheInventory()
		{
			IInjectionBinder binder = Start();
			// Once bound through the command binder, dispatching the signal runs the command.
			binder.GetInstance<ICommandBinder>().Bind<PurchaseSignal>().To<InventoryReceivedFromPurchaseCommand>();
			// The inventory is compared as JSON text, before and after.
			string before = JsonConvert.SerializeObject(binder.GetInstance<PlayerInventoryHolder>().GetLocalPlayerInventory());

			binder.GetInstance<PurchaseSignal>().Dispatch();

			// OnLog prefixes each entry with the LogType name, hence "Log ". Assert.Contains needs
			// one entry equal to this whole string.
			Assert.Contains("Log [MTX] [InventoryReceivedFromPurchaseCommand] Execute (not implemented yet", Logs);
			Assert.Equal(before, JsonConvert.SerializeObject(binder.GetInstance<PlayerInventoryHolder>().GetLocalPlayerInventory()));
		}

		[Fact]
		public void ThePreviewDropsOwnedHeroesAndCardsADeckCannotTakeMoreOfAndGroupsSilverCardsApart()
		{
			IInjectionBinder binder = Start();
			PackPreviewPresentationGenerator generator = binder.GetInstance<PackPreviewPresentationGenerator>();
			PlayerInventory inventory = binder.GetInstance<PlayerInventoryHolder>().GetLocalPlayerInventory();

			// The premium pack shows a guaranteed group holding card 6, then the collection heroes
			// Rustjaw and Sunbell.
			PackPreviewPresentation premium = generator.GeneratePresentation(new List<string> { "premium" });
			Assert.Equal(new[] { "GUARANTEED", "COLLECTION_HEROES" }, premium.Groups.Select(g => g.CenterHeaderLabel ?? g.LeftHeaderLabel));
			Assert.True(premium.Groups[0].GuaranteedGroup);
			Assert.Equal(new[] { 6 }, premium.Groups[0].Contents.CardIds.Keys);
			Assert.Equal(new[] { "Rustjaw", "Sunbell" }, premium.Groups[1].Contents.HeroIds.OrderBy(h => h));

			// With four copies of card 6 and Sunbell owned, the premium preview keeps one group.
			// It holds only Rustjaw and is still marked guaranteed. Cards 2 and 33 are set here
			// for the starter checks below.
			inventory.Cards[6] = 4;
			inventory.Heroes["Sunbell"] = 1;
			inventory.Cards[2] = 1;
			inventory.Cards[33] = 3;
			premium = generator.GeneratePresentation(new List<string> { "premium" });
			Assert.Equal(new[] { "Rustjaw" }, premium.Groups.Single().Contents.HeroIds);
			Assert.True(premium.Groups.Single().GuaranteedGroup);

			PackPreviewPresentation starter = generator.GeneratePresentation(new List<string> { "starter" });
			// The starter preview has a legendary bar with nine cards and a common bar holding
			// only cards 2 and 33.
			Assert.Equal(new[] { "CRAFTING_LEGENDARY_CARD_BAR", "CRAFTING_COMMON_CARD_BAR" }, starter.Groups.Select(g => g.LeftHeaderLabel));
			Assert.Equal(9, starter.Groups[0].Contents.CardIds.Count);
			Assert.Equal(new[] { 2, 33 }, starter.Groups[1].Contents.CardIds.Keys.OrderBy(id => id));
			// An unknown pack id throws a plain Exception.
			Assert.Throws<Exception>(() => generator.GeneratePresentation(new List<string> { "nosuchpack" }));
		}

		[Fact]
		public void TheServerPaysEachCardsPriceRefusesUnknownCardsAndHandsTheChangesToOneSync()
		{
			// One unknown card id rejects the whole sale, and so does a count of zero.
			Assert.Equal(HttpStatusCode.BadRequest, Post("alice", "/crafting/v1/craftSell", "{\"cards\":{\"6\":1,\"999\":1}}").StatusCode);
			Assert.Equal(HttpStatusCode.BadRequest, Post("alice", "/crafting/v1/craftSell", "{\"cards\":{\"6\":0}}").StatusCode);
			// Card 6 plus three of card 1 pays 1015. The later sale of one card 1 brings the
			// synced total to 1020, so card 1 pays 5 and card 6 pays 1000.
			JObject sale = JObject.Parse(Post("alice", "/crafting/v1/craftSell", "{\"cards\":{\"6\":1,\"1\":3}}").Content.ReadAsStringAsync().Result);
			Assert.Equal(1015, (int)sale["sparks"]);
			Post("alice", "/crafting/v1/craftSell", "{\"cards\":{\"1\":1}}");

			// A persona that has sold nothing syncs an empty card map and zero sparks.
			Assert.Equal("{\"cards\":{},\"sparks\":0}", Post("bob", "/crafting/v1/syncInventory", "{}").Content.ReadAsStringAsync().Result);
			// The sync sums every sale since the last sync: -1 for card 6, -4 (3 + 1) for card 1,
			// and 1020 sparks. A second sync reports 0 sparks, so each change is handed out once.
			JObject changes = JObject.Parse(Post("alice", "/crafting/v1/syncInventory", "{}").Content.ReadAsStringAsync().Result);
			Assert.Equal(-1, (int)changes["cards"]["6"]);
			Assert.Equal(-4, (int)changes["cards"]["1"]);
			Assert.Equal(1020, (int)changes["sparks"]);
			Assert.Equal(0, (int)JObject.Parse(Post("alice", "/crafting/v1/syncInventory", "{}").Content.ReadAsStringAsync().Result)["sparks"]);
		}

		private HttpResponseMessage Post(string persona, string path, string body)
		{
			// The server tells callers apart by the persona header; the token header is sent with
			// the same fixed value each time.
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, ServerUrl + path) { Content = new StringContent(body, Encoding.UTF8, "application/json") };
			request.Headers.Add("PELBERIX-PERSONA-ID", persona);
			request.Headers.Add("PELBERIX-AUTH-TOKEN", "token");
			// A new HttpClient is made for each call, and Send blocks until the response arrives.
			return new HttpClient().Send(request);
		}
	}
}
