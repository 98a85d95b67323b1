/*
 * Runs the card collection screen for one faction at a time, on top of the shared card-screen
 * base. SetConfig must run before SetDeckEditorView, because the latter reads
 * CollectionScreenConfig. SetDeckEditorView hooks up the view signals and records which owned
 * cards still carry unseen copies in DisplayedNewCards. It also fills the header counts, hero
 * icons, both faction badges and the sell-excess widget. A faction switch tears down the card
 * views and sprites. A coroutine then rebuilds CardCounts from CollectionScreenDataProvider, whose
 * Faction now holds the new value, and reloads sprites. The sprite callback re-adds every card
 * view and plays the intro rollout, and the back button marks every recorded new card as seen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Crafting;
using BravoNor.DeckEditor;
using BravoNor.DeckEditor.Selector;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Inventory;
using BravoNor.UI;
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.CollectionScreen
{
    public class CollectionScreenController : CardScreenBaseController
    {
        /// <summary>
        /// Used when a card is not brand new; with NewCopies 3 the marker reads "+3".
        /// </summary>
        private const string NEW_MARKER_FORMAT_STRING = "+{0}";
        
        [Inject]
        public HeroDataService HeroDataService { get; set; }

        [Inject]
        public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { get; set; }

        [Inject]
        public DeckEditorDeckValidator DeckValidator { get; set; }

        [Inject]
        public AutoDeckBuilder AutoDeckBuilder { get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { get; set; }

        [Inject]
        public ShowCardColorDescriptionSignal ShowCardColorDescriptionSignal { get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { get; set; }

        [Inject]
        public ShowDeckSelectorScreenSignal ShowDeckSelectorScreenSignal { get; set; }

        [Inject]
        public LockedItemSignal LockedItemSignal { get; set; }

        [Inject]
        public AutoGUISoundEventGenerator AutoGUISoundEventGenerator { get; set; }

        [Inject]
        public IRoutineRunner CoroutineRunner { get; set; }

        [Inject]
        public NewCardDataProvider NewCardDataProvider { private get; set; }

        [Inject]
        public CollectionScreenDataProvider DataProvider { private get; set; }

        [Inject]
        public ExcessCardsDataProvider ExcessCardsDataProvider { private get; set; }

        [Inject]
        public ShowRecycleExtraCardsScreenSignal ShowRecycleExtraCardsScreenSignal { private get; set; }

        [Inject]
        public SellAllCardsSucceededSignal SellAllCardsSucceededSignal { private get; set; }

        protected CollectionScreenConfig CollectionScreenConfig;
        protected CollectionScreenView CollectionScreenView;
        protected CollectionScreenCollectionPanelView CollectionScreenCollectionPanelView;
        /// <summary>
        /// The faction on screen. It orders the hero inspection list and is sent with the deck
        /// selector signal, and is kept in step with DataProvider.Faction.
        /// </summary>
        private FactionType SelectedFaction;

        /// <summary>
        /// Owned card types whose "collection" record had NewCopies above zero when captured.
        /// Entries are only ever added, so after faction switches it holds types from every faction
        /// shown. MarkAllVisibleCardsAsSeen clears exactly these, and
        /// RebuildCardsAfterInventoryChange compares against it.
        /// </summary>
        private readonly HashSet<int> DisplayedNewCards = new HashSet<int>();

        /// <summary>
        /// The cast throws InvalidCastException for any other config type. Copying the faction into
        /// DataProvider makes later card counting see only cards allowed for that faction.
        /// </summary>
        public override void SetConfig(CardScreenConfig config)
        {
            base.SetConfig(config);
            CollectionScreenConfig = (CollectionScreenConfig)config;
            DataProvider.Faction = CollectionScreenConfig.Faction;
        }

        public override void SetDeckEditorView(CardScreenView view, DeckEditorInstantiatingView owningView)
        {
            base.SetDeckEditorView(view, owningView);
            CollectionScreenView = (CollectionScreenView)view;

            // SelectedFaction starts from the config, matching the Faction that SetConfig gave the
            // data provider.
            SelectedFaction = CollectionScreenConfig.Faction;
            CollectionScreenView.OnFactionSelectButtonTapped.AddListener(HandleFactionChanged);
            CollectionScreenView.OnDecksButtonTapped.AddListener(HandleDeckButtonTapped);

            CollectionScreenCollectionPanelView = (CollectionScreenCollectionPanelView)CollectionScreenView.CardScreenPanelManager;
            CollectionScreenCollectionPanelView.OnHeroIconTapped.AddListener(HandleHeroIconTapped);

            // Captured before any card view is built, so the set reflects new copies as they were
            // when the screen opened.
            CaptureDisplayedNewCards();

            SetCardCountLabels();
            SetupViewForFaction(CollectionScreenConfig.Faction);
            // At open both badges are computed from the new-card data. Later switches only hide
            // the badge of the faction not selected.
            ShowNewMarkerForFactionButton(FactionType.Plant, true);
            ShowNewMarkerForFactionButton(FactionType.Zombie, true);
            
            // Also subscribes to SellAllCardsSucceededSignal; OnRemove removes that listener.
            SetUpSellAllExcessCardsWidget();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            SellAllCardsSucceededSignal.RemoveListener(OnSellAllCardsSucceeded);
        }

        /// <summary>
        /// The reload uses the faction-switch callback, so after a sale every card view is cleared,
        /// re-added and rolled in again.
        /// </summary>
        private void OnSellAllCardsSucceeded()
        {
            CollectionScreenCollectionPanelView.HideSellAllCardsWidgetView();
            // The sale changed the inventory: the counts, then the card views, are made again from it.
            RebuildCardsAfterInventoryChange();
            // Sprites are requested for every card type in the rebuilt counts. The views are made
            // only once all of them have loaded.
            CardSpriteCache.LoadSpritesAsync(CardCounts.GetAllCardTypes(), OnAllCardSpritesLoadedForFactionSwitch);
        }

        private void OnSellAllExcessCardsButtonTapped()
        {
            ShowRecycleExtraCardsScreenSignal.Dispatch();
        }

        /// <summary>
        /// ExcessCardsDataProvider maps card id to excess copies. For example, {7:2, 11:1} with
        /// CraftingSell 5 and 50 gives 3 cards and 2*5+1*50 = 60 sparks. The button then shows its
        /// localized text with {0} = 3, and the spark label shows "+60". With no excess the widget
        /// is hidden.
        /// </summary>
        private void SetUpSellAllExcessCardsWidget()
        {
            SellAllCardsSucceededSignal.AddListener(OnSellAllCardsSucceeded);
            CollectionScreenCollectionPanelView.SellAllExcessCardsWidgetHolder.SellButton.TapSignal.AddListener(OnSellAllExcessCardsButtonTapped);
            Dictionary<int, int> excessCardsDictionary = ExcessCardsDataProvider.GetExcessCardCounts();
            int totalExcessCards = GetTotalExcessCards(excessCardsDictionary);
            int totalSparkValue = GetTotalSparkValueOfExcessCards(excessCardsDictionary);
            if (totalExcessCards > 0)
            {
                CollectionScreenCollectionPanelView.SellAllExcessCardsWidgetHolder.Show();
                LocalizedTextSetter sellButtonTextSetter = CollectionScreenCollectionPanelView.SellAllExcessCardsWidgetHolder.SellButtonLabel;
                // The translated string is used as the format string, so its {0} placeholder
                // receives the card count.
                string sellButtonText = LocalizationMapper.TranslateString(sellButtonTextSetter.Key);
                sellButtonTextSetter.SetText(string.Format(sellButtonText, totalExcessCards));

                LocalizedTextSetter sparkLabelTextSetter = CollectionScreenCollectionPanelView.SellAllExcessCardsWidgetHolder.SparkAmountLabel;
                sparkLabelTextSetter.SetText("+" + totalSparkValue);
            }
            else
            {
                CollectionScreenCollectionPanelView.HideSellAllCardsWidgetView();
            }
        }

        /// <summary>
        /// Adds the excess copies of every card; an empty dictionary gives 0, which hides the
        /// widget.
        /// </summary>
        private int GetTotalExcessCards(Dictionary<int, int> excessCardsDictionary)
        {
            int excessCards = 0;
            foreach (KeyValuePair<int, int> kvp in excessCardsDictionary)
            {
                excessCards += kvp.Value;
            }
            return excessCards;
        }

        /// <summary>
        /// Spark value per card is its CraftingSell price times its excess copies, summed over all
        /// cards. It needs card data for every id in the dictionary, since cardData is
        /// dereferenced.
        /// </summary>
        private int GetTotalSparkValueOfExcessCards(Dictionary<int, int> excessCardsDictionary)
        {
            int sparkValue = 0;
            foreach(KeyValuePair<int, int> kvp in excessCardsDictionary)
            {
                int cardId = kvp.Key;
                int excessCopies = kvp.Value;
                CardData cardData = CardDataProvider.GetCardData(cardId);
                sparkValue += cardData.CraftingSell * excessCopies;
            }
            return sparkValue;
        }

        protected override CardScreenDataProvider GetCardScreenDataProvider()
        {
            return DataProvider;
        }

        /// <summary>
        /// With shouldShow false the badge is hidden with a count of 0. Otherwise the copy counts
        /// of new "collection" cards of this faction are summed. The badge appears only if that sum
        /// is positive and the highest rarity reaches the view's MinimumRarityToShowButtonBadge.
        /// </summary>
        private void ShowNewMarkerForFactionButton(FactionType faction, bool shouldShow)
        {
            int newCardCount = 0;
            RarityValue newCardRarity = RarityValue.Common;
            bool isVisible = false;

            if (shouldShow)
            {
                Dictionary<int, NewCardData> allNewCardsInLocation = NewCardDataProvider.GetAllNewCardDataForLocation("collection");

                foreach (KeyValuePair<int, NewCardData> kvp in allNewCardsInLocation)
                {
                    int cardId = kvp.Key;
                    NewCardData newCardInLocation = kvp.Value;
                    // Entries with no data are skipped, so they add nothing to the count or
                    // rarity.
                    if(newCardInLocation == null)
                    {
                        continue;
                    }
                    CardData cardData = CardDataProvider.GetCardData(cardId);
                    FactionType factionForCard = cardData.Faction;
                    if (factionForCard == faction)
                    {
                        newCardCount += newCardInLocation.NewCopies;
                        // The highest rarity is kept by comparing numeric enum values. It starts
                        // at Common, so the result is never below Common's value.
                        newCardRarity = (RarityValue) Math.Max((int) newCardRarity, (int) cardData.Rarity);
                    }
                }

                if (newCardCount > 0 && newCardRarity >= CollectionScreenView.MinimumRarityToShowButtonBadge)
                {
                    isVisible = true;
                }
            }

            CollectionScreenView.SetFactionNewBadge(faction, newCardCount, newCardRarity, isVisible);
        }

        /// <summary>
        /// Builds the inspection list from every hero of the selected faction in panel display
        /// order, and opens it at the tapped hero. FindIndex gives -1 if the id is not in that
        /// list, and -1 is passed on unchanged.
        /// </summary>
        private void HandleHeroIconTapped(string tappedHeroId)
        {
            List<string> heroIdsForFaction = CollectionScreenCollectionPanelView.GetHeroIdsInDisplayOrder(SelectedFaction);
            int initialInspectionIndex = heroIdsForFaction.FindIndex(arg => arg == tappedHeroId);
            List<InspectionItem> itemsForInspection = new List<InspectionItem>();
            foreach( string heroId in heroIdsForFaction )
            {
                itemsForInspection.Add(new InspectionItem(heroId));
            }
            ShowCardInspectionOverlaySignal.Dispatch(
                    new CardInspectionOverlayConfig
                    {
                        ItemsToBeViewed = itemsForInspection,
                        InitiallyViewedItemIndex = initialInspectionIndex,
                        ShowCrafting = false,
                        Wrapping = false,
                        LockUnownedHeroes = true
                    }
            );
        }

        /// <summary>
        /// Tapping the faction already shown does nothing. Otherwise the filter is reset and the
        /// faction state and hero panel are updated. Input is then disabled and the old card views
        /// and sprites are dropped, with pending loads cancelled before the cache is emptied. The
        /// asset reload runs last, as a coroutine.
        /// </summary>
        private void HandleFactionChanged(FactionType faction)
        {
            if (faction == DataProvider.Faction)
            {
                return;
            }

            CurrentFilter = string.Empty;
            UpdateFilterViewState();

            SelectedFaction = faction;
            DataProvider.Faction = faction;
            SetupViewForFaction(faction);

            // NOTE: Have to do this when we select a faction as well! Otherwise the OTHER faction button could already have its badge displayed!!
            FactionType otherFaction = faction == FactionType.Plant ? FactionType.Zombie : FactionType.Plant;
            ShowNewMarkerForFactionButton(otherFaction, false);

            CollectionScreenCollectionPanelView.SetInteractionEnabled(false);
            CollectionScreenCollectionPanelView.ClearAllCardViews();
            CollectionCardFrameViewPool.RemoveSpritesFromCards();
            CardSpriteCache.CancelOutstandingLoads();
            CardSpriteCache.ClearCache();

            CoroutineRunner.StartCoroutine(UnloadResourcesAndLoadNextFactionAssets());
        }

        /// <summary>
        /// Adds each owned card type whose "collection" record has NewCopies above zero. It
        /// dereferences GetNewCardInfo's result, so a record must exist for every owned type.
        /// </summary>
        private void CaptureDisplayedNewCards()
        {
            ICollection<int> cardTypes = CardCounts.GetCardTypes(CardLocation.Owned);
            foreach (int cardType in cardTypes)
            {
                if (NewCardDataProvider.GetNewCardInfo("collection",
                    cardType).NewCopies > 0)
                {
                    DisplayedNewCards.Add(cardType);
                }
            }
        }

        /// <summary>
        /// Clears the "collection" record of each captured type, and persists only when at least
        /// one was cleared.
        /// </summary>
        private void MarkAllVisibleCardsAsSeen()
        {
            foreach (int cardType in DisplayedNewCards)
            {
                NewCardDataProvider.ClearNewCardRecord("collection", cardType);
            }

            if (DisplayedNewCards.Count > 0)
            {
                NewCardDataProvider.PersistChanges();
            }
        }

        /// <summary>
        /// Waits for unused assets to unload before rebuilding counts, labels and new-card capture
        /// for the faction now in DataProvider. It then starts the sprite load whose completion
        /// rebuilds the views.
        /// </summary>
        private IEnumerator UnloadResourcesAndLoadNextFactionAssets()
        {
            yield return ResourceLoader.UnloadUnusedAssets();

            CardCounts.BuildFromDeckDataProvider(DataProvider);
            SetCardCountLabels();

            CaptureDisplayedNewCards();
            CardSpriteCache.LoadSpritesAsync(CardCounts.GetAllCardTypes(), OnAllCardSpritesLoadedForFactionSwitch);
        }

        private void HandleDeckButtonTapped()
        {
            ShowDeckSelectorScreenSignal.Dispatch(SelectedFaction);
        }

        /// <summary>
        /// The intro rollout is prepared and played only after the layout pass for every group
        /// holding cards has run.
        /// </summary>
        private void OnAllCardSpritesLoadedForFactionSwitch()
        {
            ClearAllCardViews();
            AddAllCardsToView();
            WaitForLayoutUpdateThen(GetCardLocationListForEachGroupWithCards(), () =>
            {
                CollectionScreenCollectionPanelView.PrepareIntroRollout();
                DoIntroRollout();
            });
        }

        private void HandleHeroColorTapped(CardColor cardColor)
        {
            ShowCardColorDescriptionSignal.Dispatch(cardColor);
        }

        /// <summary>
        /// A hero counts as owned only if the local inventory has its id with a count above 0.
        /// Owned heroes get the Usable icon and the rest get Locked. The Superpower header shows
        /// owned/total, e.g. 3 of 10 faction heroes gives "3/10".
        /// </summary>
        private void SetupViewForFaction(FactionType faction)
        {
            CollectionScreenCollectionPanelView.SetFaction(faction);
            ApplyAutoGuiToHeroIcons();

            PlayerInventory localPlayerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();

            List<string> heroIds = HeroDataService.GetAllHeroIds();
            int totalFactionHeroes = 0;
            int numOwnedFactionHeroes = 0;
            for (int i = 0; i < heroIds.Count; i++)
            {
                string heroId = heroIds[i];
                HeroConfig hero = HeroDataService.GetHero(heroId);

                if (hero.Faction == faction)
                {
                    totalFactionHeroes++;
                    bool isHeroOwned = localPlayerInventory.Heroes.ContainsKey(heroId) && localPlayerInventory.Heroes[heroId] > 0;
                    numOwnedFactionHeroes += isHeroOwned ? 1 : 0;
                    CollectionScreenCollectionPanelView.SetHeroIconState(heroId,
                        isHeroOwned ? DeckHeaderHeroSelectionPanelView.HeroIconState.Usable :
                        DeckHeaderHeroSelectionPanelView.HeroIconState.Locked, true);
                }
            }

            CollectionScreenView.CardScreenPanelManager.SetHeaderCardCount(CardLocation.Superpower, string.Format("{0}/{1}", numOwnedFactionHeroes, totalFactionHeroes));
        }

        private void ApplyAutoGuiToHeroIcons()
        {
            // Passing true includes inactive buttons, so hidden hero icons also get sound
            // handlers.
            Button[] buttons = CollectionScreenCollectionPanelView.gameObject.GetComponentsInChildren<Button>(true);
            AutoGUISoundEventGenerator.AddHandlersForButtons(buttons, "CollectionScreen");
        }

        /// <summary>
        /// The Owned label shows total copies (2 of A plus 3 of B gives "5"). The Unowned label
        /// shows the number of distinct card types. Once one new card is found, the || stops
        /// further lookups.
        /// </summary>
        private void SetCardCountLabels()
        {
            CollectionScreenView.CardScreenPanelManager.SetHeaderCardCount(CardLocation.Owned, CardCounts.GetCardCount(CardLocation.Owned).ToString());
            CollectionScreenView.CardScreenPanelManager.SetHeaderCardCount(CardLocation.Unowned, CardCounts.GetCardTypeCount(CardLocation.Unowned).ToString());

            ICollection<int> cardTypes = CardCounts.GetCardTypes(CardLocation.Owned);
            bool foundNew = false;
            foreach (int cardType in cardTypes)
            {
                foundNew = foundNew || NewCardDataProvider.GetNewCardInfo("collection", cardType).NewCopies > 0;
            }

            CollectionScreenCollectionPanelView.SetHasNewCards(foundNew);
        }

        /// <summary>
        /// A card with new copies goes to the new-cards group whatever location is passed, because
        /// IsNewCard ignores the location. Any other card is grouped by its color within the given
        /// location.
        /// </summary>
        protected override int GetGroupIndexForCard(int cardId, CardLocation cardLocation)
        {
            if (IsNewCard(cardId, CardLocation.Owned))
            {
                return CollectionScreenCollectionPanelView.GetGroupIndexForNewCards();
            }
            CardData cardData = CardDataProvider.GetCardData(cardId);
            return CollectionScreenCollectionPanelView.GetGroupIndexForColor(cardData.Color, cardLocation);
        }

        protected override void HandleCardButtonTapped(int cardViewId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
        {
            base.HandleCardButtonTapped(cardViewId, buttonType);

            // Only the Info style is handled. Any other style throws ArgumentOutOfRangeException
            // after the base handler has already run.
            switch (buttonType)
            {
                case CollectionCardButtonUnderlayView.ButtonStyleType.Info:
                    GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(CollectionScreenView.InfoTappedAudioEvent));
                    ShowCardInspectionOverlaySignal.Dispatch(GetCardInspectionConfig(cardViewId));
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Runs after the base rebuild.
        /// </summary>
        protected override void RebuildCardsAfterInventoryChange()
        {
            base.RebuildCardsAfterInventoryChange();

            HashSet<int> removedNewCards = new HashSet<int>(DisplayedNewCards);

            CaptureDisplayedNewCards();

            // Capture only adds, so the symmetric difference leaves just the types that became new
            // since the previous capture. For example, {5,9} before and {5,9,12} after gives {12}.
            removedNewCards.SymmetricExceptWith(DisplayedNewCards);

            // Each such card's owned view is removed and added again, so GetGroupIndexForCard now
            // places it in the new-cards group.
            foreach (int cardTypeRemoved in removedNewCards)
            {
                int cardViewIdRemoved = CardViews.FindViewIdForCardIdInLocation(cardTypeRemoved, CardLocation.Owned);
                RemoveCardView(cardViewIdRemoved);

                AddNewCardViewToLocation(cardTypeRemoved, CardLocation.Owned);
            }

            // A re-sort is needed only if some view moved. Labels are refreshed in either case.
            if (removedNewCards.Count > 0)
            {
                SortCardsInLocation(CardLocation.Owned);
            }

            SetCardCountLabels();
        }

        protected override bool IsNewCard(int cardId, CardLocation cardLocation)
        {
            NewCardData newCardInfo = NewCardDataProvider.GetNewCardInfo("collection",
                cardId);
            return newCardInfo.NewCopies > 0;
        }

        /// <summary>
        /// Brand-new cards get an empty marker text; others get "+N" with N new copies.
        /// </summary>
        protected override string GetNewMarkerTextOverride(int cardId, CardLocation cardLocation)
        {
            NewCardData newCardInfo = NewCardDataProvider.GetNewCardInfo("collection", cardId);
            return newCardInfo.IsBrandNew ? string.Empty : string.Format(NEW_MARKER_FORMAT_STRING, newCardInfo.NewCopies);
        }

        protected override void OnBackButtonPressed()
        {
            // New records are cleared and saved before the base back handling runs.
            MarkAllVisibleCardsAsSeen();
            base.OnBackButtonPressed();
        }

        protected override void SortCardsInLocation(CardLocation cardLocation)
        {
            base.SortCardsInLocation(cardLocation);

            // For the owned location, the new-cards group gets an extra sort with the order set on
            // the view.
            if(cardLocation == CardLocation.Owned)
            {
                DeckEditorCardSorter cardSorter = new DeckEditorCardSorter(CardDataProvider, LocalizationMapper, CollectionScreenView.NewGroupSortOrder);
                CollectionScreenCollectionPanelView.SortNewGroup(cardSorter);
            }
        }
    }

    /// <summary>
    /// Supplies the card counts for one faction; Faction must be set before AddCardsToHolder runs.
    /// </summary>
    public class CollectionScreenDataProvider : CardScreenDataProvider
    {
        public FactionType Faction;

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        /// <summary>
        /// Goes through every card id and skips those not allowed for Faction. A card missing from
        /// the inventory counts as 0 copies and is added once as Unowned. Owned cards are added
        /// with their copy count, e.g. 3 copies gives Owned 3.
        /// </summary>
        public void AddCardsToHolder(CardScreenCardCountHolder holder)
        {
            PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            List<int> allCardIds = new List<int>();
            CardDataProvider.GetAllCardIds(allCardIds);
            for (int i = 0; i < allCardIds.Count; i++)
            {
                int cardId = allCardIds[i];
                CardData cardData = CardDataProvider.GetCardData(cardId);
                if (!DeckEditorUtils.IsCardAllowedForFaction(Faction, cardData))
                {
                    continue;
                }

                int copiesOwned = inventory.Cards.ContainsKey(cardId) ? inventory.Cards[cardId] : 0;
                if (copiesOwned == 0)
                {
                    holder.AddCard(cardId, CardLocation.Unowned, 1);
                }
                else
                {
                    holder.AddCard(cardId, CardLocation.Owned, copiesOwned);
                }
            }
        }
    }
}
