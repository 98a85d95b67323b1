/*
 * Runs the team-building screen. On register it loads the selected hero's custom deck, builds
 * three card books (inventory, main deck and powers), and wires up the view signals and touch
 * gestures. Each card id gets one cached pair of card views, one for a deck book and one for the
 * inventory book. Those views are created lazily and found again by object identity. A drag is a
 * select step (press, long press or pan start), a move step (pan) and a drop step (release),
 * sharing SelectedCardView and SelectionInTeam. The drop edits the working DeckData and rebuilds
 * the books. EditingPowers chooses between the main deck list and the superpower pool list, and
 * Show All widens the inventory to every card and is stored as a user tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BravoNor.CardInspection;
using BravoNor.CustomDeckList;
using BravoNor.Common;
using BravoNor.Core;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Quests;
using BravoNor.UI;
using BravoNor.HeroSelect;
using TouchScript.Gestures;
using strange.extensions.mediation.impl;
namespace BravoNor.HeroSelect{
public class TeamBuilderScreenViewMediator : Mediator
{
	/// <summary>
	/// Holds one entry per card id. GetOrCreateViewInfo adds entries and GetCardInfo searches them.
	/// Nothing in this class removes an entry, so a card's views are reused for the life of the
	/// mediator.
	/// </summary>
	private readonly System.Collections.Generic.List<BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo> CardViewCache = new System.Collections.Generic.List<BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo>();
	private BravoNor.Engine.Data.CustomDeckList CustomDeckList;
	/// <summary>
	/// Working copy of the deck being edited. Drops change its MainDeckCardIds and
	/// SuperpowerPoolCardIds lists in place, and auto-fill replaces the whole object.
	/// SaveDeckAndLeaveScreen writes it out.
	/// </summary>
	private BravoNor.Core.Utilities.DeckData CustomDeckData;
	private BravoNor.Core.Data.HeroConfig HeroConfig;
	/// <summary>
	/// CardRelevantToDeck drops any card whose Set is in this list. List.Contains matches
	/// case-sensitively, which is why one name is listed in two casings.
	/// </summary>
	private readonly System.Collections.Generic.List<string> IgnoredSets = new System.Collections.Generic.List<string> { "Token", "Cheats", "cheats", "Blank" };
	[global::Inject]
	public BravoNor.HeroSelect.TeamBuilderScreenView View { private get; set; }
	[global::Inject]
	public BravoNor.Game.GameConfig GameConfig { private get; set; }
	[global::Inject]
	public BravoNor.Core.Services.HeroDataService HeroDataService { private get; set; }
	[global::Inject]
	public BravoNor.Game.CardViewFactory CardViewFactory { private get; set; }
	[global::Inject]
	public BravoNor.Core.Utilities.CardDataProvider CardDataProvider { private get; set; }
	[global::Inject]
	public ResourceInstantiator ResourceInstantiator { private get; set; }
	[global::Inject]
	public BravoNor.Game.AutoDeckBuilder LiveAutoDeckBuilder { private get; set; }
	[global::Inject]
	public BravoNor.Inventory.PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
	[global::Inject]
	public ScreenLoader ScreenLoader { private get; set; }
	[global::Inject]
	public BravoNor.CustomDeckList.CustomDeckListProvider CustomDeckListProvider { private get; set; }
	[global::Inject]
	public BravoNor.CustomDeckList.CustomDeckListConverter CustomDeckListConverter { private get; set; }
	[global::Inject]
	public BravoNor.Common.CustomDeckDeletedSignal CustomDeckDeletedSignal { private get; set; }
	[global::Inject]
	public BravoNor.Quests.SaveTeamQuestSignal SaveTeamQuestSignal { private get; set; }
	[global::Inject]
	public BravoNor.CardInspection.ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }
	[global::Inject]
	public BravoNor.Common.ShowDeleteTeamConfirmSignal ShowDeleteTeamConfirmSignal { private get; set; }
	[global::Inject]
	public BravoNor.Identity.UserService UserService { private get; set; }
	[global::Inject]
	public BravoNor.Common.PrefabListLoadableScreen NameScreen { private get; set; }
	[global::Inject]
	public BravoNor.Common.PrefabListLoadableScreen CurveScreen { private get; set; }
	[global::Inject]
	public ResourceLoader ResourceLoader { private get; set; }
	[global::Inject]
	public BravoNor.UI.PushTopHudConfigSignal PushTopHudConfigSignal { private get; set; }
	[global::Inject]
	public BravoNor.UI.PopTopHudConfigSignal PopTopHudConfigSignal { private get; set; }
	[global::Inject]
	public CustomDeckValidator CustomDeckValidator { private get; set; }
	/// <summary>
	/// Takes a fresh snapshot of owned cards and rebuilds the inventory in non-power mode, whatever
	/// EditingPowers currently is.
	/// </summary>
	public void GetLocalInventory()
	{
		PlayerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
		CreateInventoryViews(false);
	}
	/// <summary>
	/// Hides every cached inventory view before clearing the book, so views left out of the next
	/// listing don't stay visible. Deck-side views are not touched.
	/// </summary>
	public void HideInventory()
	{
		foreach (BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo info in CardViewCache)
		{
			View.HideObject(info.InventoryView.GetGameObject());
		}
		View.ClearInventory();
	}
	/// <summary>
	/// Splits a possibly combined colour into its parts. With one colour both slots show it, and
	/// with none both show None. For example, a two-colour value puts the first colour on the left
	/// and the second on the right. Any third colour is ignored.
	/// </summary>
	public void SetCardColor(BravoNor.Engine.Components.CardColor cardColor)
	{
		System.Collections.Generic.List<BravoNor.Engine.Components.CardColor> colors = CardColorUtils.GetColors(cardColor);
		BravoNor.Engine.Components.CardColor firstColor = colors.Count > 0 ? colors[0] : BravoNor.Engine.Components.CardColor.None;
		BravoNor.Engine.Components.CardColor secondColor = colors.Count > 1 ? colors[1] : firstColor;
		SetColorIconViews(firstColor, secondColor);
		SetColorButtonViews(firstColor, secondColor);
	}
	public TeamBuilderScreenViewMediator(){}
	/// <summary>
	/// Owned cards, keyed by card id, with the owned count as the value. InventoryCount and
	/// GetInventoryData read it.
	/// </summary>
	private BravoNor.Engine.Data.PlayerInventory PlayerInventory;
	/// <summary>
	/// The card view being dragged, or null. SelectCard sets it and every release clears it.
	/// </summary>
	private BravoNor.Game.CardView SelectedCardView;
	/// <summary>
	/// True when the drag started on a deck-book view rather than an inventory view. ValidAction
	/// uses it to accept only moves to the other side.
	/// </summary>
	private bool SelectionInTeam;
	/// <summary>
	/// When true, edits target the superpower pool and the powers book. Otherwise they target the
	/// main deck and the team book.
	/// </summary>
	private bool EditingPowers;
	private bool ShowingAll;
	/// <summary>
	/// Order matters here. The books must exist before cards are added, and CustomDeckData and
	/// HeroConfig must be loaded before SetCardColor and GetLocalInventory, which depend on them
	/// through the superpower colour and the team counts.
	/// </summary>
	public override void OnRegister()
	{
		base.OnRegister();
		View.InventoryBookView = ResourceInstantiator.InstantiatePrefab<BravoNor.UI.CardBookView>("Prefabs/UI/InventoryBookView", View.InvetoryBookViewBounds.gameObject);
		View.SetupPageBounds(View.InventoryBookView, View.InvetoryBookViewBounds);
		View.TeamBookView = ResourceInstantiator.InstantiatePrefab<BravoNor.UI.CardBookView>("Prefabs/UI/TeamBookView", View.TeamBookViewBounds.gameObject);
		View.SetupPageBounds(View.TeamBookView, View.TeamBookViewBounds);
		View.PowersBookView = ResourceInstantiator.InstantiatePrefab<BravoNor.UI.CardBookView>("Prefabs/UI/PowersBookView", View.PowersBookViewBounds.gameObject);
		View.SetupPageBounds(View.PowersBookView, View.PowersBookViewBounds);
		// Precondition: the selection's DeckId must equal one of this hero's deck file names.
		// Later lines use the found list without checking it.
		this.CustomDeckList = CustomDeckListProvider.GetDeckListsForHero(GameConfig.PlayerSelectionData.HeroId)
			.Find(list => list.DeckFileName == GameConfig.PlayerSelectionData.DeckId);
		CustomDeckData = CustomDeckListConverter.ConvertToDeckData(this.CustomDeckList);
		View.OnAutoFillButtonTappedSignal.AddListener(OnAutoFillButtonPressed);
		View.OnPowersActivated.AddListener(OnPowerButtonTapped);
		View.OnTeamActivated.AddListener(OnTeamButtonTapped);
		View.OnCurveButtonTappedSignal.AddListener(OnCurveButtonTapped);
		View.OnNameButtonTappedSignal.AddListener(OnNameButtonTapped);
		View.OnShowAllButtonTappedSignal.AddListener(OnShowAllToggle);
		CustomDeckDeletedSignal.AddListener(OnDeckDeleted);
		View.OnDoneButtonTappedSignal.AddListener(OnDoneButtonTapped);
		View.OnTrashButtonTappedSignal.AddListener(OnTrashButtonTapped);
		HeroConfig = HeroDataService.GetHero(GameConfig.PlayerSelectionData.HeroId);
		View.DeckName.text = this.CustomDeckList.DeckName;
		if (View.TrashButton != null)
		{
			// The trash button is shown for every deck except the hero's default deck file.
			string defaultDeckFileName = BravoNor.Game.HeroTextConstants.GetDefaultDeckFileName(GameConfig.PlayerSelectionData.HeroId);
			View.TrashButton.SetActive(this.CustomDeckList.DeckFileName != defaultDeckFileName);
		}
		View.HeroIcon.sprite = HeroResourceLoader.LoadSmallIconSpriteForHero(ResourceLoader, HeroConfig.Guid);
		// The first superpower card's colour drives the header icons and buttons, so the hero must
		// have at least one superpower id.
		int superpowerId = HeroConfig.SuperpowerCardIds[0];
		BravoNor.Core.Utilities.CardData superpowerData = CardDataProvider.GetCardData(superpowerId);
		SetCardColor(superpowerData.Color);
		GetLocalInventory();
		View.SetTeamActive();
		View.PressGesture.Pressed += PressGestureOnPressed;
		View.LongPressGesture.LongPressed += LongPressGestureOnLongPressed;
		View.PanGesture.PanStarted += PanGestureOnPanStarted;
		View.PanGesture.Panned += PanGestureOnPanned;
		View.TapGesture.Tapped += TapGestureOnTapped;
		View.ReleaseGesture.Released += ReleaseGestureOnReleased;
		// Any nonzero tag turns Show All on; SaveShowAllStatus brings it back to 0 when Show All is
		// switched off.
		ShowingAll = UserService.GetTagValue(BravoNor.Engine.Data.UserTag.ShowAllCards) != 0;
		View.OnToggleAll(ShowingAll);
		// Hides the top HUD while this screen is up. OnRemove pops the config again.
		PushTopHudConfigSignal.Dispatch(BravoNor.UI.TopHudConfig.HiddenConfig);
	}
	/// <summary>
	/// Runs every frame, so a changed deck name and the counter for the list being edited are
	/// always current.
	/// </summary>
	public void Update()
	{
		View.DeckName.text = this.CustomDeckList.DeckName;
		UpdateDeckCounters();
	}
	private void UpdateDeckCounters()
	{
		if (EditingPowers)
		{
			// For example, 3 powers shows "3/4". ValidAction enforces the same cap of 4 on the
			// pool.
			View.DeckCounter.text = CustomDeckData.SuperpowerPoolCardIds.Count + "/" + 4;
		}
		else
		{
			// The 40 is only shown here. ValidAction limits copies per card but not the main
			// deck's total size.
			View.DeckCounter.text = CustomDeckData.MainDeckCardIds.Count + "/" + 40;
		}
	}
	/// <summary>
	/// Removes every gesture handler and signal listener added in OnRegister. It then calls
	/// UserService.Save, after SaveShowAllStatus may have changed the Show All tag.
	/// </summary>
	public override void OnRemove()
	{
		base.OnRemove();
		View.PressGesture.Pressed -= PressGestureOnPressed;
		View.LongPressGesture.LongPressed -= LongPressGestureOnLongPressed;
		View.PanGesture.PanStarted -= PanGestureOnPanStarted;
		View.PanGesture.Panned -= PanGestureOnPanned;
		View.TapGesture.Tapped -= TapGestureOnTapped;
		View.ReleaseGesture.Released -= ReleaseGestureOnReleased;
		View.OnAutoFillButtonTappedSignal.RemoveListener(OnAutoFillButtonPressed);
		View.OnPowersActivated.RemoveListener(OnPowerButtonTapped);
		View.OnTeamActivated.RemoveListener(OnTeamButtonTapped);
		View.OnCurveButtonTappedSignal.RemoveListener(OnCurveButtonTapped);
		View.OnDoneButtonTappedSignal.RemoveListener(OnDoneButtonTapped);
		View.OnTrashButtonTappedSignal.RemoveListener(OnTrashButtonTapped);
		CustomDeckDeletedSignal.RemoveListener(OnDeckDeleted);
		View.OnNameButtonTappedSignal.RemoveListener(OnNameButtonTapped);
		View.OnShowAllButtonTappedSignal.RemoveListener(OnShowAllToggle);
		UserService.Save();
		PopTopHudConfigSignal.Dispatch();
	}
	/// <summary>
	/// Has the auto-builder complete the working deck in the deck's theme, adopts the result, then
	/// redraws the current book and the inventory. The validator also receives this method as a
	/// callback in OnDoneButtonTapped.
	/// </summary>
	public void OnAutoFillButtonPressed()
	{
		BravoNor.Game.AutoDeckBuilderResults results = LiveAutoDeckBuilder.BuildDeckForHero(GameConfig.PlayerSelectionData.HeroId, this.CustomDeckList.ThemeName, CustomDeckData);
		OnDeckBuilt(results);
		CreateInventoryViews(EditingPowers);
	}
	/// <summary>
	/// Sorts by displayed sun cost, lowest first. Both views must be in CardViewCache, because
	/// GetCardInfo is used to reach their data.
	/// </summary>
	private int CardCostCompare(BravoNor.Game.CardView lhs, BravoNor.Game.CardView rhs)
	{
		BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo lhsInfo = GetCardInfo(lhs);
		BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo rhsInfo = GetCardInfo(rhs);
		return lhsInfo.Data.DisplaySunCost.CompareTo(rhsInfo.Data.DisplaySunCost);
	}
	/// <summary>
	/// A power counts as removable only if its id is not among the hero's own superpower ids.
	/// </summary>
	private bool CanRemovePower(BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo power)
	{
		return !HeroConfig.SuperpowerCardIds.Contains(power.Guid);
	}
	/// <summary>
	/// Returns the cached entry for guid. If there is none, it creates both views hidden and sets
	/// the inventory view's dimming from the current remaining count before caching the new entry.
	/// </summary>
	private BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo GetOrCreateViewInfo(Int32 guid, System.Collections.Generic.List<BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo> cache)
	{
		BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo info = cache.Find(cached => cached.Guid == guid);
		if (info == null)
		{
			BravoNor.Core.Utilities.CardData data = CardDataProvider.GetCardData(guid);
			BravoNor.Game.CardView teamView = SetupCardView(guid);
			BravoNor.Game.CardView inventoryView = SetupCardView(guid);
			SetCardDimmerTarget(guid, inventoryView);
			info = new BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo
			{
				Data = data,
				Guid = guid,
				TeamView = teamView,
				InventoryView = inventoryView
			};
			cache.Add(info);
		}
		return info;
	}
	/// <summary>
	/// Rejects ignored sets, other factions, the wrong kind (power or non-power) and coloured cards
	/// that share no colour bit with the hero. Colourless cards pass the colour check. For example,
	/// with hero colours A|B, a card of colour A passes, but a card of colour C fails because (A|B)
	/// &amp; C is None.
	/// </summary>
	private bool CardRelevantToDeck(BravoNor.Core.Utilities.CardData cardData, BravoNor.Core.Data.HeroConfig hero, bool power)
	{
		if (IgnoredSets.Contains(cardData.Set))
		{
			return false;
		}
		if (cardData.Faction != hero.Faction)
		{
			return false;
		}
		if (cardData.IsPower != power)
		{
			return false;
		}
		if (cardData.Color != BravoNor.Engine.Components.CardColor.None && (hero.Colors & cardData.Color) == BravoNor.Engine.Components.CardColor.None)
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Rebuilds the inventory from scratch. It hides everything, then re-adds each relevant card
	/// with its remaining count (owned minus copies in either deck list), and finally sorts by
	/// cost. showPowers selects power or non-power cards.
	/// </summary>
	private void CreateInventoryViews(bool showPowers)
	{
		BravoNor.Core.Data.HeroConfig hero = HeroDataService.GetHero(GameConfig.PlayerSelectionData.HeroId);
		HideInventory();
		foreach (BravoNor.Core.Utilities.CardData cardData in GetInventoryData())
		{
			if (CardRelevantToDeck(cardData, hero, showPowers))
			{
				int guid = CardDataProvider.GetGuid(cardData);
				int remaining = RemainingInventoryCount(guid);
				UpdateInventoryInfo(guid, remaining);
			}
		}
		View.PositionInventory(CardCostCompare);
	}
	/// <summary>
	/// Rebuilds a deck book with duplicates collapsed, so each distinct id appears once with a
	/// count badge. For example, guids [7, 7, 3] adds card 7 with x2 and then card 3 with x1, in
	/// first-seen order, before sorting by cost.
	/// </summary>
	private void CreateTeamCardViews(System.Collections.Generic.List<Int32> guids, BravoNor.UI.CardBookView book)
	{
		book.Clear();
		System.Collections.Generic.List<int> added = new System.Collections.Generic.List<int>();
		foreach (int cardId in guids)
		{
			if (added.Contains(cardId))
			{
				continue;
			}
			int count = guids.FindAll(id => id == cardId).Count;
			BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo info = GetOrCreateViewInfo(cardId, CardViewCache);
			SetCardCount(info.TeamView, count);
			book.AddCard(info.TeamView);
			added.Add(cardId);
		}
		View.PositionCardViews(CardCostCompare);
	}
	/// <summary>
	/// Shows the card when copies remain, and always in Show All mode, where the badge can read x0
	/// or a negative count. Otherwise it removes and hides the inventory view. Dimming is reset
	/// because the remaining count may have changed since the view was created.
	/// </summary>
	private void UpdateInventoryInfo(Int32 guid, int countOf)
	{
		BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo info = GetOrCreateViewInfo(guid, CardViewCache);
		SetCardDimmerTarget(guid, info.InventoryView);
		if (countOf >= 1 || ShowingAll)
		{
			View.AddInventoryCardView(info.InventoryView);
			SetCardCount(info.InventoryView, countOf);
		}
		else
		{
			View.InventoryBookView.RemoveCard(info.InventoryView);
			View.HideObject(info.InventoryView.GetGameObject());
		}
	}
	/// <summary>
	/// In Show All mode the listing is every card from the provider. Otherwise it is every id in
	/// the inventory dictionary, whatever its count.
	/// </summary>
	private System.Collections.Generic.IEnumerable<BravoNor.Core.Utilities.CardData> GetInventoryData()
	{
		System.Collections.Generic.List<BravoNor.Core.Utilities.CardData> cards = new System.Collections.Generic.List<BravoNor.Core.Utilities.CardData>();
		if (ShowingAll)
		{
			CardDataProvider.GetAllCards(cards);
		}
		else
		{
			foreach (System.Collections.Generic.KeyValuePair<int, int> entry in PlayerInventory.Cards)
			{
				cards.Add(CardDataProvider.GetCardData(entry.Key));
			}
		}
		return cards;
	}
	/// <summary>
	/// A drag in progress takes precedence. Otherwise the book for the current mode is hit-tested
	/// first, and the inventory book is tried only when that test returns null.
	/// </summary>
	private BravoNor.Game.CardView GetOverlappingCardView(UnityEngine.Vector2 gesturePosition)
	{
		if (SelectedCardView != null)
		{
			return SelectedCardView;
		}
		UnityEngine.Vector2 worldPoint = View.ScreenToWorldPoint(gesturePosition);
		BravoNor.UI.CardBookView book = EditingPowers ? View.PowersBookView : View.TeamBookView;
		return book.GetFirstOverlappingCard(worldPoint) ?? View.InventoryBookView.GetFirstOverlappingCard(worldPoint);
	}
	/// <summary>
	/// Reuses the injected screen descriptor. Its prefab list is cleared first so repeated taps
	/// don't pile up paths.
	/// </summary>
	private void OnCurveButtonTapped()
	{
		CurveScreen.PrefabPaths.Clear();
		CurveScreen.PrefabPaths.Add("Prefabs/UI/TeamDistributionScreen");
		CurveScreen.Name = "TeamDistributionScreen";
		ScreenLoader.OverlayScreenAsync(CurveScreen);
	}
	/// <summary>
	/// Adopts the builder's deck and redraws only the book for the current mode. The other list is
	/// drawn when its tab handler calls CreateTeamCardViews.
	/// </summary>
	private void OnDeckBuilt(BravoNor.Game.AutoDeckBuilderResults results)
	{
		CustomDeckData = results.DeckData;
		System.Collections.Generic.List<int> cardIds = EditingPowers ? results.DeckData.SuperpowerPoolCardIds : results.DeckData.MainDeckCardIds;
		BravoNor.UI.CardBookView book = EditingPowers ? View.PowersBookView : View.TeamBookView;
		CreateTeamCardViews(cardIds, book);
	}
	/// <summary>
	/// Clears the current deck, then points the selection at the hero's default deck. If the
	/// deleted deck was the default deck, the selection is set to null instead. Finally it pops two
	/// screens.
	/// </summary>
	private void OnDeckDeleted()
	{
		string defaultDeckFileName = BravoNor.Game.HeroTextConstants.GetDefaultDeckFileName(GameConfig.PlayerSelectionData.HeroId);
		CustomDeckListProvider.ClearDeckAndPersist(this.CustomDeckList.DeckFileName);
		if (this.CustomDeckList.DeckFileName == defaultDeckFileName)
		{
			defaultDeckFileName = null;
		}
		GameConfig.PlayerSelectionData.DeckId = defaultDeckFileName;
		ScreenLoader.PopScreensAndShowPrevious(2);
	}
	private void OnDoneButtonTapped()
	{
		// The validator gets auto-fill as one action, null in the third position and
		// save-and-leave as the last. Which of these it runs is decided inside the validator.
		CustomDeckValidator.ValidateCustomDeck(CustomDeckData, new System.Action(OnAutoFillButtonPressed), null, new System.Action(SaveDeckAndLeaveScreen));
	}
	private void OnNameButtonTapped()
	{
		NameScreen.PrefabPaths.Clear();
		NameScreen.PrefabPaths.Add("Prefabs/UI/DeckNameEntry");
		NameScreen.Name = "DeckNameEntry";
		ScreenLoader.OverlayScreenAsync(NameScreen);
	}
	/// <summary>
	/// Each step here takes the mode explicitly, so setting EditingPowers last doesn't change what
	/// is built.
	/// </summary>
	private void OnPowerButtonTapped()
	{
		CreateInventoryViews(true);
		View.HideObject(View.TeamBookView.gameObject);
		View.SetupPageBounds(View.PowersBookView, View.PowersBookViewBounds);
		CreateTeamCardViews(CustomDeckData.SuperpowerPoolCardIds, View.PowersBookView);
		EditingPowers = true;
	}
	private void OnTeamButtonTapped()
	{
		CreateInventoryViews(false);
		View.HideObject(View.PowersBookView.gameObject);
		View.SetupPageBounds(View.TeamBookView, View.TeamBookViewBounds);
		CreateTeamCardViews(CustomDeckData.MainDeckCardIds, View.TeamBookView);
		EditingPowers = false;
	}
	private void OnTrashButtonTapped()
	{
		ShowDeleteTeamConfirmSignal.Dispatch();
	}
	private void PanGestureOnPanStarted(object sender, System.EventArgs eventArgs)
	{
		SelectCard(View.PanGesture.ScreenPosition);
	}
	/// <summary>
	/// Follows the finger in x and y but keeps the card's own z, so the depth offset applied in
	/// SelectCard stays in place during the drag.
	/// </summary>
	private void PanGestureOnPanned(object sender, System.EventArgs eventArgs)
	{
		if (SelectedCardView != null)
		{
			UnityEngine.Vector3 worldPoint = View.ScreenToWorldPoint(View.PanGesture.ScreenPosition);
			worldPoint.z = SelectedCardView.GetGameObject().transform.position.z;
			SelectedCardView.SetPosition(worldPoint);
		}
	}
	private void PressGestureOnPressed(object sender, System.EventArgs args)
	{
		SelectCard(View.PressGesture.ScreenPosition);
	}
	private void LongPressGestureOnLongPressed(object sender, System.EventArgs args)
	{
		SelectCard(View.LongPressGesture.ScreenPosition);
	}
	private void TapGestureOnTapped(object sender, System.EventArgs args)
	{
		// Opens the inspection overlay with just the tapped card as its single item and wrapping
		// off.
		BravoNor.Game.CardView tappedView = GetOverlappingCardView(View.TapGesture.ScreenPosition);
		if (tappedView != null)
		{
			BravoNor.CardInspection.CardInspectionOverlayConfig config = new BravoNor.CardInspection.CardInspectionOverlayConfig();
			config.ItemsToBeViewed = new System.Collections.Generic.List<BravoNor.CardInspection.InspectionItem> { new BravoNor.CardInspection.InspectionItem(GetCardInfo(tappedView).Guid) };
			config.Wrapping = false;
			ShowCardInspectionOverlaySignal.Dispatch(config);
		}
	}
	/// <summary>
	/// Restores the card's scale first. A drop inside the team book bounds tries an add, and a drop
	/// anywhere else tries a remove. ValidAction refuses moves that don't change side. The three
	/// books rebuild their pages, and the selection is cleared even when nothing was selected.
	/// </summary>
	private void ReleaseGestureOnReleased(object sender, System.EventArgs args)
	{
		if (SelectedCardView != null)
		{
			SelectedCardView.GetGameObject().transform.localScale *= 1f / View.SelectedCardScale;
			if (IsOverlappingTeamView(View.ReleaseGesture.ScreenPosition))
			{
				if (ValidAction(GetCardInfo(SelectedCardView), true))
				{
					AddCardToDeck(GetCardInfo(SelectedCardView));
					// The inventory is rebuilt after the add, so the remaining count it shows
					// already includes the new copy.
					RemoveCardFromInventory(GetCardInfo(SelectedCardView));
					BravoNor.UI.CardBookView book = EditingPowers ? View.PowersBookView : View.TeamBookView;
					book.PageTo(GetCardInfo(SelectedCardView).TeamView);
				}
			}
			else if (ValidAction(GetCardInfo(SelectedCardView), false))
			{
				RemoveCardFromDeck(GetCardInfo(SelectedCardView));
				RefreshInventory();
			}
			View.PowersBookView.BuildPages();
			View.TeamBookView.BuildPages();
			View.InventoryBookView.BuildPages();
		}
		SelectedCardView = null;
	}
	/// <summary>
	/// Appends one copy to the current mode's list, which is CustomDeckData's own list, so the deck
	/// changes in place. The matching book is then rebuilt.
	/// </summary>
	private void AddCardToDeck(BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo card)
	{
		System.Collections.Generic.List<int> cardIds = EditingPowers ? CustomDeckData.SuperpowerPoolCardIds : CustomDeckData.MainDeckCardIds;
		BravoNor.UI.CardBookView book = EditingPowers ? View.PowersBookView : View.TeamBookView;
		cardIds.Add(card.Guid);
		CreateTeamCardViews(cardIds, book);
	}
	/// <summary>
	/// List.Remove drops only the first copy. The deck view is hidden first, and the rebuild shows
	/// it again with a lower count if copies remain.
	/// </summary>
	private void RemoveCardFromDeck(BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo card)
	{
		System.Collections.Generic.List<int> cardIds = EditingPowers ? CustomDeckData.SuperpowerPoolCardIds : CustomDeckData.MainDeckCardIds;
		BravoNor.UI.CardBookView book = EditingPowers ? View.PowersBookView : View.TeamBookView;
		View.HideObject(card.TeamView.GetGameObject());
		cardIds.Remove(card.Guid);
		CreateTeamCardViews(cardIds, book);
	}
	private void RemoveCardFromInventory(BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo card)
	{
		View.HideObject(card.InventoryView.GetGameObject());
		CreateInventoryViews(EditingPowers);
	}
	private void RefreshInventory()
	{
		CreateInventoryViews(EditingPowers);
	}
	/// <summary>
	/// Can go below zero when the deck holds more copies than are owned. For example, 2 owned and 3
	/// in the deck gives -1. Callers treat any value of 0 or less as none left.
	/// </summary>
	private int RemainingInventoryCount(int cardId)
	{
		return InventoryCount(cardId) - TeamCount(cardId);
	}
	/// <summary>
	/// Dispatches the quest signal, persists the working deck under the existing name, file name
	/// and theme, then pops one screen.
	/// </summary>
	private void SaveDeckAndLeaveScreen()
	{
		SaveTeamQuestSignal.Dispatch();
		CustomDeckListProvider.PersistDeck(GameConfig.PlayerSelectionData.HeroId, CustomDeckData, this.CustomDeckList.DeckName, this.CustomDeckList.DeckFileName, this.CustomDeckList.ThemeName);
		ScreenLoader.PopScreensAndShowPrevious(1);
	}
	/// <summary>
	/// Examples: a stored value of 3 with Show All off tags -3, a stored 0 with Show All on tags 1,
	/// and every other case tags 0.
	/// </summary>
	private void SaveShowAllStatus()
	{
		int currentValue = UserService.GetTagValue(BravoNor.Engine.Data.UserTag.ShowAllCards);
		int newValue = 0;
		// Tag adds to the counter: turning off a set tag adds its negation (back to 0), turning it
		// on adds 1.
		if (currentValue > 0 && !ShowingAll)
		{
			newValue = -currentValue;
		}
		else if (currentValue == 0 && ShowingAll)
		{
			newValue = 1;
		}
		UserService.Tag(BravoNor.Engine.Data.UserTag.ShowAllCards, newValue);
	}
	/// <summary>
	/// Does nothing when the same view is picked again. A card outside the team book bounds can be
	/// picked only if copies of it remain. Picking a card moves it 5 units along -z, enlarges it by
	/// SelectedCardScale and records whether it came from the deck book.
	/// </summary>
	private void SelectCard(UnityEngine.Vector2 position)
	{
		BravoNor.Game.CardView overlapping = GetOverlappingCardView(position);
		if ((object)SelectedCardView == (object)overlapping)
		{
			return;
		}
		if (!IsOverlappingTeamView(position) && RemainingInventoryCount(GetCardInfo(overlapping).Guid) <= 0)
		{
			return;
		}
		SelectedCardView = overlapping;
		UnityEngine.Transform selectedTransform = SelectedCardView.GetGameObject().transform;
		selectedTransform.position = selectedTransform.position + new UnityEngine.Vector3(0f, 0f, -5f);
		BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo info = GetCardInfo(SelectedCardView);
		SelectionInTeam = (object)SelectedCardView == (object)info.TeamView;
		SelectedCardView.GetGameObject().transform.localScale *= View.SelectedCardScale;
	}
	/// <summary>
	/// On first use, clones the view's counter template as a child, copying the template's local
	/// position and scale. It then has the dimmer rescan its renderers so the new badge dims with
	/// the card. The badge shows when the count is above 1, or always in Show All mode.
	/// </summary>
	private void SetCardCount(BravoNor.Game.CardView view, int count)
	{
		CardCountDisplay[] displays = view.GetGameObject().GetComponentsInChildren<CardCountDisplay>(true);
		if (displays.Length == 0)
		{
			UnityEngine.RectTransform counter = UnityEngine.Object.Instantiate<UnityEngine.RectTransform>(View.CardCounter);
			counter.SetParent(view.GetGameObject().transform);
			counter.transform.localPosition = View.CardCounter.transform.localPosition;
			counter.transform.localScale = View.CardCounter.transform.localScale;
			displays = new CardCountDisplay[] { counter.GetComponent<CardCountDisplay>() };
			view.GetDimmer().ScrapeRenderers();
		}
		foreach (CardCountDisplay display in displays)
		{
			display.gameObject.SetActive(count > 1 || ShowingAll);
			display.Label.text = "x" + count;
		}
	}
	/// <summary>
	/// Dims to View.DimValue when no copies remain, otherwise sets full brightness of 1.
	/// </summary>
	private void SetCardDimmerTarget(Int32 guid, BravoNor.Game.CardView cardView)
	{
		if (RemainingInventoryCount(guid) <= 0)
		{
			cardView.GetDimmer().SetTarget(View.DimValue);
		}
		else
		{
			cardView.GetDimmer().SetTarget(1f);
		}
	}
	private void SetColorButtonViews(BravoNor.Engine.Components.CardColor firstCardColor, BravoNor.Engine.Components.CardColor secondCardColor)
	{
		if (View.ColorButtonLeft != null)
		{
			View.ColorButtonLeft.Color = firstCardColor;
		}
		if (View.ColorButtonRight != null)
		{
			View.ColorButtonRight.Color = secondCardColor;
		}
	}
	private void SetColorIconViews(BravoNor.Engine.Components.CardColor firstCardColor, BravoNor.Engine.Components.CardColor secondCardColor)
	{
		if (View.LeftCardColorSpriteView != null)
		{
			View.LeftCardColorSpriteView.SetCardColor(firstCardColor);
		}
		if (View.RightCardColorSpriteView != null)
		{
			View.RightCardColorSpriteView.SetCardColor(secondCardColor);
		}
	}
	private BravoNor.Game.CardView SetupCardView(Int32 cardId)
	{
		CardDataProvider.GetCardData(cardId);
		// Each view is built with a frame and the in-hand sprite, put in its in-hand state at unit
		// scale, and hidden until a book takes it.
		BravoNor.Game.CardView cardView = CardViewFactory.CreateCard(cardId, new BravoNor.Game.CardViewConfiguration { Frame = true, InHandSprite = true });
		cardView.ShowInHand();
		cardView.GetGameObject().transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
		View.HideObject(cardView.GetGameObject());
		return cardView;
	}
	/// <summary>
	/// Saves the tag before rebuilding, so the stored value follows the new flag.
	/// </summary>
	private void OnShowAllToggle(bool showAll)
	{
		ShowingAll = showAll;
		SaveShowAllStatus();
		CreateInventoryViews(EditingPowers);
	}
	/// <summary>
	/// Counts copies in both lists, so a card in the main deck and in the power pool reduces the
	/// remaining inventory twice.
	/// </summary>
	private int TeamCount(Int32 cardId)
	{
		return CustomDeckData.MainDeckCardIds.FindAll(id => id == cardId).Count
			+ CustomDeckData.SuperpowerPoolCardIds.FindAll(id => id == cardId).Count;
	}
	/// <summary>
	/// An id missing from the dictionary counts as zero owned, which is the case for unowned cards
	/// listed under Show All.
	/// </summary>
	private int InventoryCount(Int32 cardId)
	{
		if (!PlayerInventory.Cards.ContainsKey(cardId))
		{
			return 0;
		}
		return PlayerInventory.Cards[cardId];
	}
	/// <summary>
	/// Finds the entry whose team or inventory view is this exact object, or returns null for a
	/// view that is not cached.
	/// </summary>
	private BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo GetCardInfo(BravoNor.Game.CardView view)
	{
		return CardViewCache.Find(card => (object)card.InventoryView == (object)view || (object)card.TeamView == (object)view);
	}
	/// <summary>
	/// Checks in order: the move must change side, a hero superpower can't leave the pool, and the
	/// pool holds at most 4. Adding also needs copies left and fewer copies than the per-card cap
	/// (1 in the pool, 4 in the main deck), unless the card ignores deck limits. For example, with
	/// 4 copies of a card in the main deck, another add is refused even if more are owned.
	/// </summary>
	private bool ValidAction(BravoNor.HeroSelect.TeamBuilderScreenViewMediator.CardViewInfo card, bool wantAddToTeam)
	{
		if (wantAddToTeam == SelectionInTeam)
		{
			return false;
		}
		if (EditingPowers && HeroConfig.SuperpowerCardIds.Contains(card.Guid) && !wantAddToTeam)
		{
			return false;
		}
		if (EditingPowers && wantAddToTeam && CustomDeckData.SuperpowerPoolCardIds.Count >= 4)
		{
			return false;
		}
		if (wantAddToTeam && !card.Data.IgnoreDeckLimit)
		{
			if (RemainingInventoryCount(card.Guid) <= 0)
			{
				return false;
			}
			int maxCopies = EditingPowers ? 1 : 4;
			System.Collections.Generic.List<int> cardIds = EditingPowers ? CustomDeckData.SuperpowerPoolCardIds : CustomDeckData.MainDeckCardIds;
			if (cardIds.FindAll(id => id == card.Guid).Count >= maxCopies)
			{
				return false;
			}
		}
		return true;
	}
	private bool IsOverlappingTeamView(UnityEngine.Vector2 position)
	{
		// Uses TeamBookViewBounds with the main camera in both modes, so drops count as deck drops
		// only inside that rectangle.
		return UnityEngine.RectTransformUtility.RectangleContainsScreenPoint(View.TeamBookViewBounds, position, UnityEngine.Camera.main);
	}
	/// <summary>
	/// Ties a card id and its data to its two views. GetCardInfo matches on the identity of those
	/// view objects.
	/// </summary>
	private class CardViewInfo : object
	{
		public int Guid;
		public BravoNor.Core.Utilities.CardData Data;
		public BravoNor.Game.CardView TeamView;
		public BravoNor.Game.CardView InventoryView;
		public CardViewInfo(){}
	}

}
}
