/*
 * Fills the preview view from a presentation in three steps. Setup stores the view, builds the
 * card pool and sprite cache, and registers every presented card once as unowned along with every
 * hero ID. LoadResources then loads sprites for those cards, and once they are done FillWithItems
 * creates card frames and hero icons group by group, sorts the groups and hooks up tap handling. A
 * tap on a card or hero opens the inspection overlay over a list of all heroes followed by all
 * cards in their current group order, starting at the tapped item. Setup must run before
 * LoadResources, because the sprite cache and card counts are filled there.
 */
using System;
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.UI;

namespace BravoNor.Store
{
    public class PackPreviewScreenController
    {

        [Inject] public ResourceLoader ResourceLoader { private get; set; }
        [Inject] public CardDataProvider CardDataProvider { private get; set; }

        [Inject] public GameObjectInstantiator GameObjectInstantiator { private get; set; }

        [Inject] public CardScreenCardCountHolder CardCounts { private get; set; }

        [Inject] public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }

        [Inject] public Utilities.LocalizationMapper LocalizationMapper { private get; set; }
        
        [Inject] public AutoGUISoundEventGenerator AutoGUISoundEventGenerator { private get; set; }

        /// <summary>
        /// The view state below is set by Setup and read by the later steps.
        /// </summary>
        private PackPreviewScreenView PackPreviewScreenView;
        private PackPreviewPanelView PackPreviewPanelView;
        private PackPreviewPresentation PresentationConfig;
        private CollectionCardFrameViewPool CardPool;
        private CardSpriteCache CardSpriteCache;
        
        /// <summary>
        /// Maps each card frame's view ID to its card ID. It is filled in FillWithItems and turns
        /// tapped and sorted views back into card IDs.
        /// </summary>
        private readonly Dictionary<int, int> ViewIdToCardId = new Dictionary<int, int>();
        private readonly List<CardCollectionHeroIconView> AddedHeroIconViews = new List<CardCollectionHeroIconView>();
        /// <summary>
        /// Distinct hero IDs across all groups, in merge order; they form the head of the
        /// inspection list.
        /// </summary>
        private readonly List<string> HeroIds = new List<string>();

        public void Setup(PackPreviewScreenView screenView, PackPreviewPresentation presentationConfig)
        {
            PackPreviewScreenView = screenView;
            // The view's panel manager must be a PackPreviewPanelView, or this cast throws
            // InvalidCastException.
            PackPreviewPanelView = (PackPreviewPanelView)screenView.CardScreenPanelManager;
            PresentationConfig = presentationConfig;
            CardPool = new CollectionCardFrameViewPool(GameObjectInstantiator, screenView.CardFramePrefab.gameObject, screenView.UnusedCardHolderGameObject);

            PackPreviewPanelView.SetPresentation(presentationConfig);
            PackPreviewPanelView.SetupView(CardPool);
            
            CardSpriteCache = new CardSpriteCache(ResourceLoader, CardDataProvider);

            // Runs last because LoadResources reads the unowned card types registered here.
            FillCardAndHeroCountsFromPackPreviewConfig(CardCounts, HeroIds, presentationConfig);
        }

        private static void FillCardAndHeroCountsFromPackPreviewConfig(CardScreenCardCountHolder cardCounts, List<string> heroIds, PackPreviewPresentation packPreviewPresentation)
        {
            var mergedContents = new HeroesAndOrCards();
            foreach (var group in packPreviewPresentation.Groups)
            {
                // Include merges by presence only, so a card shown in several groups is registered
                // once.
                mergedContents.Include(group.Contents);
            }

            foreach (var cardCountKvp in mergedContents.CardIds)
            {
                const CardLocation unownedLocation = CardLocation.Unowned;
                const int count = 1;
                // Each distinct card is added once to the Unowned location, however many copies a
                // group shows.
                cardCounts.AddCard(cardCountKvp.Key, unownedLocation, count);
            }

            foreach (var heroId in mergedContents.HeroIds)
            {
                heroIds.Add(heroId);
            }
        }

        public void LoadResources(Action onDone)
        {
            // Sprites are requested only for the card types Setup registered as unowned. Item
            // creation waits until they load, so frames can take their faces from the cache.
            CardSpriteCache.LoadSpritesAsync(CardCounts.GetCardTypes(CardLocation.Unowned), () =>
            {
                FillWithItems();
                onDone();
            });
        }

        protected DeckEditorCardSorter GetCardSorterForLocation(CardLocation location)
        {
            var instructionsForLocation = PackPreviewScreenView.GetCardSortOrderForLocation(location);
            return new DeckEditorCardSorter(CardDataProvider, LocalizationMapper, instructionsForLocation);
        }


        private void FillWithItems()
        {
            var groupViewsInLocation = PackPreviewPanelView.GetCardGroupViews(CardLocation.Unowned);
            var groupHeroViewsInLocation = PackPreviewPanelView.GetHeroGroupViews();

            // Group views are looked up by the same index as presentation groups. The panel must
            // therefore supply a card group view and a hero group view for each presentation
            // group, or the indexing throws.
            for (var i = 0; i < PresentationConfig.Groups.Count; i++)
            {
                var group = PresentationConfig.Groups[i];
                var cardGroupView = groupViewsInLocation[i];
                var heroGroupView = groupHeroViewsInLocation[i];

                foreach (var cardCountKvp in group.Contents.CardIds)
                {
                    var cardId = cardCountKvp.Key;
                    // One frame is created per copy, so a guaranteed card with count 2 appears
                    // twice, each with its own view ID.
                    for (var ownedCardIndex = 0; ownedCardIndex < cardCountKvp.Value; ++ownedCardIndex)
                    {
                        var config = CreateViewConfigForCardData(cardId);
                        var newViewId = cardGroupView.AddCard(config, cardId);
                        // Every copy's view ID maps back to the same card ID.
                        ViewIdToCardId[newViewId] = cardId;
                    }
                }

                foreach (var heroId in group.Contents.HeroIds)
                {
                    var heroIcon = heroGroupView.AddNewHeroIconToOpenRow();
                    heroIcon.SetHeroIcon(heroId);
                    heroIcon.SnapShow();
                    // Copies the loop variable, so each listener opens its own hero.
                    var localHeroId = heroId;
                    heroIcon.OnTappedSignal.AddListener(()=>HandleHeroTapped(localHeroId));
                    // The sound generator may be absent (the test controller never sets it), so
                    // sound hooks are optional.
                    if (AutoGUISoundEventGenerator != null)
                    {
                        AutoGUISoundEventGenerator.AddHandlersForGameObjectsInHierarchy(heroIcon.gameObject, "HeroIcon");
                    }
                }
                
            }

            //Sort the cards
            PackPreviewPanelView.SortGroupsInLocation(CardLocation.Unowned, GetCardSorterForLocation(CardLocation.Unowned));
            
            // Card taps arrive as view IDs, which HandleCardTapped translates through
            // ViewIdToCardId.
            PackPreviewPanelView.OnCardTapped.AddListener(HandleCardTapped);
        }

        private CollectionCardFrameViewConfiguration CreateViewConfigForCardData(int cardId)
        {
            var record = CardDataProvider.GetCardData(cardId);
            // Attack is shown only for fighters with nonzero attack, while health is shown for
            // every fighter. The face sprite comes from the cache, so this must run after the
            // sprites have loaded.
            var config = new CollectionCardFrameViewConfiguration
            {
                AttackAmount = record.DisplayAttack,
                ShowAttack = record.IsFighter && record.DisplayAttack != 0,
                HealthAmount = record.DisplayHealth,
                ShowHealth = record.IsFighter,
                CostAmount = record.DisplaySunCost,
                ShowCost = true,
                Color = record.Color,
                Faction = record.Faction,
                Rarity = (RarityValue) record.Rarity,
                Set = record.Set,
                IsFighter = record.IsFighter,
                IsPower = record.IsPower,
                CardFace = CardSpriteCache.GetSprite(cardId),
                AttackSpriteType = AttackIconDecider.GetAttackSpriteType(record.SpecialAbilities),
                HealthSpriteType = HealthIconDecider.GetHealthSpriteType(record.SpecialAbilities)
            };
            return config;
        }

        private void HandleCardTapped(int cardViewId)
        {
            // A view ID not created by FillWithItems throws KeyNotFoundException.
            var cardId = ViewIdToCardId[cardViewId];

            //Generate the appropriate inspection order
            var inspectionItemList = GenerateInspectionItemList();

            //Locate the actual index of the item to be viewed
            var cardIndex = 0;
            // Scans the whole list and keeps the last match, so for a card with several copies the
            // viewer opens at the final copy. With no match it opens at index 0.
            for (var i = 0; i < inspectionItemList.Count; i++)
            {
                var inspectionItem = inspectionItemList[i];
                if (inspectionItem.IsCard() && inspectionItem.CardId == cardId)
                {
                    cardIndex = i;
                }
            }

            //Show the viewer
            ShowCardInspectionOverlaySignal.Dispatch(new CardInspectionOverlayConfig
            {
                ItemsToBeViewed = inspectionItemList,
                InitiallyViewedItemIndex = cardIndex,
                ShowCrafting = true,
                Wrapping = false
            });
        }
        
        private void HandleHeroTapped(string heroId)
        {
            //Generate the appropriate inspection order
            var inspectionItemList = GenerateInspectionItemList();

            //Locate the actual index of the item to be viewed
            var heroIndex = 0;
            // The same search for heroes. The hero IDs come from a set, so at most one entry
            // matches.
            for (var i = 0; i < inspectionItemList.Count; i++)
            {
                var inspectionItem = inspectionItemList[i];
                if (inspectionItem.IsHero() && inspectionItem.HeroId == heroId)
                {
                    heroIndex = i;
                }
            }

            //Show the viewer
            ShowCardInspectionOverlaySignal.Dispatch(new CardInspectionOverlayConfig
            {
                ItemsToBeViewed = inspectionItemList,
                InitiallyViewedItemIndex = heroIndex,
                ShowCrafting = true,
                Wrapping = false
            });
        }

        /// <summary>
        /// Heroes come first in HeroIds order, then each unowned card group in view order, with
        /// cards by their index inside the group. This reflects the sort applied in FillWithItems,
        /// and each copy becomes its own item.
        /// </summary>
        private List<InspectionItem> GenerateInspectionItemList()
        {
            //First, the heroes, in their natural order
            var inspectionItemList = new List<InspectionItem>();
            foreach (var heroId in HeroIds)
            {
                inspectionItemList.Add(new InspectionItem(heroId));
            }
            
            //Second, the cards: For each group, get the cards for said group
            var groupViewsInLocation = PackPreviewScreenView.CardScreenPanelManager.GetCardGroupViews(CardLocation.Unowned);
            for (var cardGroupViewIndex = 0; cardGroupViewIndex < groupViewsInLocation.Count; cardGroupViewIndex++)
            {
                var cardCount = groupViewsInLocation[cardGroupViewIndex].GetCardCount();
                for (var cardIndex = 0; cardIndex < cardCount; cardIndex++)
                {
                    var cardViewId = groupViewsInLocation[cardGroupViewIndex].GetCardViewIdByIndex(cardIndex);
                    var cardId = ViewIdToCardId[cardViewId];
                    inspectionItemList.Add(new InspectionItem(cardId));
                }
            }

            return inspectionItemList;
        }
    }
}
