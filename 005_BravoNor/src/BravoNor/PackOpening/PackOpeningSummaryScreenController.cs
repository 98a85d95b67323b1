/*
 * Builds and plays the pack-opening summary screen. Setup reads the pack config into owned card
 * counts and a hero id list. LoadResources loads card sprites, then fills the panel with hidden,
 * disabled card views grouped by rarity and adds hero icons. StartRevealPresentation then runs a
 * timed sequence that shows each rarity header, card, extra copy and hero in turn, and at the end
 * enables interaction so taps open the inspection overlay on the tapped item. Calls must come in
 * the order Setup, LoadResources (waiting for its callback), StartRevealPresentation, since each
 * step uses state the previous one sets.
 */
using System;
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.UI;
using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.signal.impl;
using AutoGUISoundEventGenerator = BravoNor.Common.AutoGUISoundEventGenerator;

namespace BravoNor.PackOpening
{
	public class PackOpeningSummaryScreenController
	{
		[Inject] public ResourceLoader ResourceLoader { private get; set; }
		[Inject] public CardDataProvider CardDataProvider { private get; set; }
		[Inject] public GameObjectInstantiator GameObjectInstantiator { private get; set; }
		/// <summary>
		/// Injected holder that Setup adds the pack's cards to, then read for distinct owned card
		/// ids and per-card copy counts.
		/// </summary>
		[Inject] public CardScreenCardCountHolder CardCounts { private get; set; }
		[Inject] public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }
		[Inject] public LocalizationMapper LocalizationMapper { private get; set; }
		[Inject] public NewCardDataProvider NewCardDataProvider { private get; set; }
		[Inject] public GenericSoundSignal GenericSoundSignal { private get; set; }
		[Inject] public AutoGUISoundEventGenerator AutoGUISoundEventGenerator { private get; set; }
		
		private PackOpeningSummaryScreenView PackOpeningSummaryScreenView;
		/// <summary>
		/// The same object as the screen's CardScreenPanelManager, held under its summary type;
		/// Setup's cast throws InvalidCastException if the manager is any other type.
		/// </summary>
		private PackOpeningSummaryPanelView PackOpeningSummaryPanelView;
		private PackOpeningSummaryPresentationConfig PresentationConfig;
		private CollectionCardFrameViewPool CardPool;
		private CardSpriteCache CardSpriteCache;
		/// <summary>
		/// Maps the key returned by AddCardToLocation to its card id; filled by FillWithCards and
		/// read when revealing extra copies, handling taps and building the inspection list.
		/// </summary>
		private readonly Dictionary<int, int> ViewIdToCardId = new Dictionary<int, int>();
		/// <summary>
		/// Hero icon views in the order FillWithHeroes added them, which is also their reveal
		/// order.
		/// </summary>
		private readonly List<CardCollectionHeroIconView> AddedHeroIconViews = new List<CardCollectionHeroIconView>();
		/// <summary>
		/// Hero asset ids in pack then reward order; duplicate rewards give duplicate entries and
		/// icons.
		/// </summary>
		private List<string> OpenedHeroes;
		
		/// <summary>
		/// Created on the screen's game object in Setup and rebuilt from scratch on each reveal
		/// presentation.
		/// </summary>
		private TimedActionSequencer ActionSequencer;
		
		public void Setup(PackOpeningSummaryScreenView screenView,
			PackOpeningSummaryPresentationConfig presentationConfig,
			PackOpeningScreenConfig packOpeningScreenConfig)
		{
			PackOpeningSummaryScreenView = screenView;
			PackOpeningSummaryPanelView = (PackOpeningSummaryPanelView) PackOpeningSummaryScreenView.CardScreenPanelManager;
			PresentationConfig = presentationConfig;
			// The pool is handed to the panel so its card views come from the screen's frame
			// prefab and unused ones park under UnusedCardHolderGameObject.
			CardPool = new CollectionCardFrameViewPool(GameObjectInstantiator,
				PackOpeningSummaryScreenView.CardFramePrefab.gameObject,
				PackOpeningSummaryScreenView.UnusedCardHolderGameObject);
			
			PackOpeningSummaryPanelView.SetupView(CardPool);

			CardSpriteCache = new CardSpriteCache(ResourceLoader, CardDataProvider);
			// Counts are added to the injected holder, so anything it already holds for Owned is
			// kept and added to.
			FillCardCountsFromPackOpeningConfig(CardCounts, packOpeningScreenConfig);
			OpenedHeroes = GetHeroListFromPackOpeningConfig(packOpeningScreenConfig);
			
			ActionSequencer = TimedActionSequencer.CreateNew(screenView.gameObject);
		}
		
		/// <summary>
		/// Each Card reward adds one owned copy, so two rewards of the same card give that card a
		/// count of 2; int.Parse throws FormatException if a card AssetId is not an integer.
		/// </summary>
		private static void FillCardCountsFromPackOpeningConfig(CardScreenCardCountHolder cardCounts,
			PackOpeningScreenConfig packOpeningScreenConfig)
		{
			foreach (PackOpeningScreenConfig.PackAndRewards pack in packOpeningScreenConfig.Packs)
			{
				foreach (PackOpeningScreenConfig.PackRewardDisplay reward in pack.Rewards)
				{
					if (reward.Type == PackReward.RewardType.Card)
					{
						int rewardCardId = int.Parse(reward.AssetId);
						cardCounts.AddCard(rewardCardId, CardLocation.Owned, 1);
					}
				}
			}
		}

		/// <summary>
		/// Collects the AssetId of every Hero reward across all packs, keeping duplicates and
		/// reward order.
		/// </summary>
		private static List<string> GetHeroListFromPackOpeningConfig(PackOpeningScreenConfig packOpeningScreenConfig)
		{
			List<string> heroList = new List<string>();
			foreach (PackOpeningScreenConfig.PackAndRewards pack in packOpeningScreenConfig.Packs)
			{
				foreach (PackOpeningScreenConfig.PackRewardDisplay reward in pack.Rewards)
				{
					if (reward.Type == PackReward.RewardType.Hero)
					{
						heroList.Add(reward.AssetId);
					}
				}
			}

			return heroList;
		}
		
		/// <summary>
		/// Sprites must be loaded before filling, because CreateViewConfigForCardData takes each
		/// card face from CardSpriteCache; onDone runs only after cards and heroes are both in the
		/// panel.
		/// </summary>
		public void LoadResources(Action onDone)
		{	
			CardSpriteCache.LoadSpritesAsync(
				CardCounts.GetCardTypes(
					CardLocation.Owned),
					() =>
					{
						FillWithCards();
						FillWithHeroes();
						onDone();
					}
				);	 
		}
		
		/// <summary>
		/// Builds a sorter from the sort instructions the screen view gives for the location.
		/// </summary>
		protected DeckEditorCardSorter GetCardSorterForLocation(CardLocation location)
		{
			List<DeckEditorCardSorter.SortInstruction> sortInstructions =
				PackOpeningSummaryScreenView.GetCardSortOrderForLocation(location);
			return new DeckEditorCardSorter(CardDataProvider, LocalizationMapper, sortInstructions);
		}

		/// <summary>
		/// Adds one view per distinct owned card id, all force-disabled and hidden, so the reveal
		/// sequence can later show them one at a time.
		/// </summary>
		private void FillWithCards()
		{
			foreach (int cardId in CardCounts.GetCardTypes(CardLocation.Owned))
			{
				CollectionCardFrameViewConfiguration cardFrameConfig = CreateViewConfigForCardData(cardId);

				// determine which rarity presentation config entry to check
				int rarityIndex = GetRarityIndex(CardDataProvider.GetCardData(cardId));
				
				// With SkipExtraCopyPresentation the full count shows at once (3 copies shows 3);
				// otherwise the view starts at 1 with the count hidden, and each extra-copy reveal
				// raises it, giving 1, 2, 3.
				if (PresentationConfig.RarityPresentationConfigs[rarityIndex].SkipExtraCopyPresentation)
				{
					cardFrameConfig.CountAmount =
						CardCounts.GetCount(cardId, CardLocation.Owned);
					cardFrameConfig.ShowCount = true;
				}
				else
				{
					cardFrameConfig.CountAmount = 1;
					cardFrameConfig.ShowCount = false;
				}

				int cardKey = PackOpeningSummaryPanelView.AddCardToLocation(cardId, cardFrameConfig, CardLocation.Owned, rarityIndex);
				CardGroupView groupView = PackOpeningSummaryPanelView.GetCardGroupView(cardKey);
				// Views stay disabled until RevealCard re-enables them, so they cannot be
				// interacted with before they are shown.
				groupView.SetForceDisabled(cardKey, true);
				// Recorded so sequence callbacks and tap handlers, which only receive view keys,
				// can find the card id.
				ViewIdToCardId[cardKey] = cardId;
			}
			
			// Sorting runs after all cards are added; the resulting order is the order in which
			// cards are revealed and listed for inspection.
			PackOpeningSummaryPanelView.SortGroupsInLocation(CardLocation.Owned, GetCardSorterForLocation(CardLocation.Owned));

			List<CardGroupView> cardGroupViews = PackOpeningSummaryPanelView.GetCardGroupViews(CardLocation.Owned);
			foreach (CardGroupView cardGroupView in cardGroupViews)
			{
				List<int> cardIds = cardGroupView.GetAllCardViewIds();
				foreach (int cardId in cardIds)
				{
					// Every card view starts hidden; RevealCard unhides it when its turn in the
					// sequence comes.
					cardGroupView.SetHidden(cardId, true);
				}

				// no cards? disable the whole group (no group should ever display with 0 cards)
				if (cardIds.Count == 0)
				{
					CardCollectionHeaderWithIntroView rarityHeader = PackOpeningSummaryPanelView.GetHeaderForGroup(cardGroupView);
					PackOpeningSummaryPanelView.SetChildActive(rarityHeader.gameObject, false);
				}
			}
		}

		/// <summary>
		/// Adds one tappable hero icon per opened hero id and hides the hero header when there are
		/// none.
		/// </summary>
		private void FillWithHeroes()
		{
			foreach (string heroId in OpenedHeroes)
			{
				CardCollectionHeroIconView newIconView = PackOpeningSummaryPanelView.AddHeroIcon(heroId);
				// A per-iteration copy, so each tap listener opens the inspection on its own hero.
				string localHeroId = heroId;
				newIconView.OnTappedSignal.AddListener(() => { HandleHeroTapped(localHeroId); });
				
				AddedHeroIconViews.Add(newIconView);
				
				// The sound generator may be absent, in which case icons get no automatic sound
				// handlers.
				if (AutoGUISoundEventGenerator != null)
				{
					AutoGUISoundEventGenerator.AddHandlersForGameObjectsInHierarchy(newIconView.gameObject, "HeroIcon");
				}
			}

			if (OpenedHeroes.Count == 0)
			{
				CardCollectionHeaderWithIntroView rarityHeader = PackOpeningSummaryPanelView.GetHeaderForHeroIconGroup();
				PackOpeningSummaryPanelView.SetChildActive(rarityHeader.gameObject, false);
			}
		}

		/// <summary>
		/// Index 0 is reserved for rarity-zero sets (and R0); every other rarity takes its R number,
		/// so R2 gives index 2. The result indexes both RarityPresentationConfigs and the rarity
		/// groups.
		/// </summary>
		private int GetRarityIndex(CardData cardData)
		{
			bool isCardRarityZero = CardData.IsRarityZero(cardData.Set);
			if (isCardRarityZero)
			{
				return 0;
			}
			else
			{
				return (int) cardData.Rarity;
			}
		}

		private CollectionCardFrameViewConfiguration CreateViewConfigForCardData(int cardId)
		{
			CardData cardData = CardDataProvider.GetCardData(cardId);
			// A card counts as new only if it has new copies under the "collection" key and is
			// also flagged brand new.
			NewCardData cardNewData = NewCardDataProvider.GetNewCardInfo("collection", cardId);
			bool isNew = cardNewData.NewCopies > 0 && cardNewData.IsBrandNew;
			
			CollectionCardFrameViewConfiguration configuration = new CollectionCardFrameViewConfiguration
			{
				AttackAmount = cardData.DisplayAttack,
				ShowAttack = cardData.IsFighter && cardData.DisplayAttack != 0,
				HealthAmount = cardData.DisplayHealth,
				ShowHealth = cardData.IsFighter,
				CostAmount = cardData.DisplaySunCost,
				ShowCost = true,
				Color = cardData.Color,
				Faction = cardData.Faction,
				Rarity = (RarityValue) cardData.Rarity,
				Set = cardData.Set,
				IsFighter = cardData.IsFighter,
				IsPower = cardData.IsPower,
				CardFace = CardSpriteCache.GetSprite(cardId),
				ShowNewMarker = isNew,
				AttackSpriteType = AttackIconDecider.GetAttackSpriteType(cardData.SpecialAbilities),
				HealthSpriteType = HealthIconDecider.GetHealthSpriteType(cardData.SpecialAbilities)
			};
			
			return configuration;
		}
		
		// ------------ REVEAL PRESENTATION CODE ------------

		public void StartRevealPresentation(Action onDone)
		{
			// Interaction stays off for the whole sequence; the card-tap listener is only attached
			// when the sequence completes.
			PackOpeningSummaryPanelView.SetInteractionEnabled(false);
			GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(PresentationConfig.SummaryShownAudioTrigger));
			BuildRevealSequence(onDone);
			// The sequence is fully built before it starts, with cards first, then heroes, then
			// completion.
			ActionSequencer.StartSequence();
		}
		
		/*
		 * We want to reveal cards one by one, and each gets a time offset with cumulative time added per card.
		 * The first presentation of each card gets its own presentation.
		 * Each extra copy after the first gets its own presentation (its own wait time and animation).
		 * Each rarity also gets a header animation which precedes its reveals. We try to keep all of the
		 * "configuration settings" in the PackOpeningSummaryPresentationConfig.
		 *
		 * This reveal method goes through the groups by rarity
		 * Then creates the sequences of actions to reveal the cards in that group.
		 * Each action happens a certain delay after the previous action (from the rarity presentation config)
		 * Sequence order goes header->first->extra1->extra2->...->extraN
		 *
		 * Lastly the completion events are all added to the overall sequence as a special action
		 */
		private void BuildRevealSequence(Action onDone)
		{
			// Starts from an empty sequencer so each presentation is built anew from the current
			// panel contents.
			ActionSequencer.Clear();
			TimedActionSequenceBuilder builder = new TimedActionSequenceBuilder(ActionSequencer);
			
			List<CardGroupView> rarityGroupViews = PackOpeningSummaryPanelView.GetCardGroupViews(CardLocation.Owned);
			
			AnimateCardGroupReveals(builder, rarityGroupViews);
			AnimateHeroIconReveals(builder);
			
			// A one-second pause after the last reveal before the completion action runs.
			builder.Wait(1f);
			
			builder.Do(() => { OnRevealPresentationComplete(onDone); }, 0f);
		}

		private void AnimateCardGroupReveals(TimedActionSequenceBuilder sequenceBuilder, List<CardGroupView> rarityGroupViews)
		{
			// Exactly five groups are walked, indices 0 to 4, which must exist in both
			// rarityGroupViews and RarityPresentationConfigs; index 0 holds rarity-zero sets and
			// the rest follow GetRarityIndex's R numbers.
			for (int rarityGroupIdx = 0; rarityGroupIdx < 5; rarityGroupIdx++)
			{
				CardGroupView cardGroupView = rarityGroupViews[rarityGroupIdx];
				// Looked up before the empty check and captured by the header lambda below.
				CardCollectionHeaderWithIntroView rarityHeader = PackOpeningSummaryPanelView.GetHeaderForGroup(cardGroupView);
				PackOpeningRarityPresentationConfig rarityPresentationConfig = PresentationConfig.RarityPresentationConfigs[rarityGroupIdx];
				
				List<int> cardViewIds = cardGroupView.GetAllCardViewIds();
				if (cardViewIds.Count == 0)
				{
					// rarity not present in this reveal
					continue;
				}

				// Each shown rarity waits HeaderRevealDelay, shows its header, then waits
				// HeaderRevealAnimLength before its first card.
				sequenceBuilder.Wait(rarityPresentationConfig.HeaderRevealDelay);
				sequenceBuilder.Do(() => { rarityHeader.Show(); }, 0f);
				sequenceBuilder.Wait(rarityPresentationConfig.HeaderRevealAnimLength);

				foreach (int viewId in cardViewIds)
				{
					AnimateCardReveal(sequenceBuilder, viewId, rarityGroupIdx);
				}
			}
		}

		/// <summary>
		/// Schedules a card's entrance reveal plus one reveal per extra copy, flagging only the
		/// last one as final; for example, 3 copies without skipping gives revealCount 1 + 2 = 3,
		/// then 2 after the entrance (not final), and the loop runs at 1 (not final) and 0 (final),
		/// three reveals in all, while with skipping the entrance alone is final.
		/// </summary>
		private void AnimateCardReveal(TimedActionSequenceBuilder sequenceBuilder, int viewId, int rarityIdx)
		{
			// Copies captured by the scheduled lambdas.
			int localViewId = viewId;
			int localRarityIdx = rarityIdx;
			
			int revealCount = 1; // 1 reveal for the card itself
			PackOpeningRarityPresentationConfig rarityPresentationConfig =
				PresentationConfig.RarityPresentationConfigs[rarityIdx];
			
			if (!rarityPresentationConfig.SkipExtraCopyPresentation)
			{
				// add 1 reveal for each extra (not the first) card
				int cardCount = CardCounts.GetCount(ViewIdToCardId[viewId], CardLocation.Owned);
				revealCount += (cardCount - 1);
			}
			
			revealCount--; // take one for the entrance
			bool finalAnim = revealCount == 0;
			
			// Timing per reveal is delay, action, then animation length, so the next reveal waits
			// for this one's animation.
			sequenceBuilder.Wait(rarityPresentationConfig.FirstPresentationDelay);
			sequenceBuilder.Do(() => { RevealCard(localViewId, localRarityIdx, false, finalAnim); }, 0f);
			sequenceBuilder.Wait(rarityPresentationConfig.FirstPresentationAnimLength);

			// these need to be in a while loop to count down with revealCount
			while(revealCount > 0)
			{
				revealCount--;
				// Computed and captured per iteration so each scheduled reveal keeps its own final
				// flag.
				bool thisFinalAnim = revealCount == 0;
				
				sequenceBuilder.Wait(rarityPresentationConfig.ExtraCopyDelay);
				sequenceBuilder.Do(() => { RevealCard(localViewId, localRarityIdx, true, thisFinalAnim); }, 0f);
				sequenceBuilder.Wait(rarityPresentationConfig.ExtraCopyAnimLength);
			}
		}

		/// <summary>
		/// Heroes use HeroPresentationConfig for their header and every icon, and are skipped
		/// entirely when no hero was opened.
		/// </summary>
		private void AnimateHeroIconReveals(TimedActionSequenceBuilder sequenceBuilder)
		{
			if (OpenedHeroes.Count > 0)
			{
				PackOpeningRarityPresentationConfig heroPresentationConfig =
					PresentationConfig.HeroPresentationConfig;
				sequenceBuilder.Wait(heroPresentationConfig.HeaderRevealDelay);
				sequenceBuilder.Do(() => { PackOpeningSummaryPanelView.GetHeaderForHeroIconGroup().Show(); }, 0f);
				sequenceBuilder.Wait(heroPresentationConfig.HeaderRevealAnimLength);

				foreach (CardCollectionHeroIconView heroIconView in AddedHeroIconViews)
				{
					AnimateHeroIconReveal(sequenceBuilder, heroIconView);
				}
			}
		}

		private void AnimateHeroIconReveal(TimedActionSequenceBuilder sequenceBuilder, 
			CardCollectionHeroIconView heroIcon)
		{
			sequenceBuilder.Wait(PresentationConfig.HeroPresentationConfig.FirstPresentationDelay);
			sequenceBuilder.Do(() => { RevealHero(heroIcon); }, 0f);
			sequenceBuilder.Wait(PresentationConfig.HeroPresentationConfig.FirstPresentationAnimLength);
		}

		/// <summary>
		/// Once the sequence ends, enables the panel, subscribes card taps, starts the continue
		/// button's entrance animation and sound, then calls the caller's onDone.
		/// </summary>
		private void OnRevealPresentationComplete(Action onDone)
		{
			PackOpeningSummaryPanelView.SetInteractionEnabled(true);
			PackOpeningSummaryPanelView.OnCardTapped.AddListener(HandleCardTapped);		
			PackOpeningSummaryPanelView.ContinueButtonEntranceAnimator.StartAnimation();
			GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(PackOpeningSummaryPanelView.ContinueButtonEntranceSound));
			onDone();
		}

		/// <summary>
		/// Finds the tapped card's position in the full inspection list so the overlay opens on it
		/// with the rest available for paging; if several entries match, the last wins, and the
		/// index stays 0 when none does.
		/// </summary>
		private void HandleCardTapped(int cardViewId)
		{
			int cardIdToMatch = ViewIdToCardId[cardViewId];

			// get all cards from the groups into the list, get the index if there's a match with cardViewId 
			List<InspectionItem> inspectionItems = GenerateInspectionItemList();

			int cardIndex = 0;
			for (int cardIdx = 0; cardIdx < inspectionItems.Count; cardIdx++)
			{
				InspectionItem currentItem = inspectionItems[cardIdx];

				if (!currentItem.IsCard())
				{
					continue;
				}
				
				if (currentItem.CardId == cardIdToMatch)
				{
					cardIndex = cardIdx;
				}
			}

			// send the signal with all the info so we can show pagination / etc
			ShowCardInspectionOverlaySignal.Dispatch(new CardInspectionOverlayConfig{
				ItemsToBeViewed = inspectionItems,
				InitiallyViewedItemIndex = cardIndex,
				ShowCrafting = true,
				Wrapping = false
			});
		}

		/// <summary>
		/// Like HandleCardTapped but matches hero entries by id; with duplicate hero ids the last
		/// match is chosen.
		/// </summary>
		private void HandleHeroTapped(string heroId)
		{
			List<InspectionItem> inspectionItems = GenerateInspectionItemList();
			
			int heroIndex = 0;
			for (int cardIdx = 0; cardIdx < inspectionItems.Count; cardIdx++)
			{
				InspectionItem currentItem = inspectionItems[cardIdx];
				
				if (!currentItem.IsHero())
				{
					continue;
				}
				
				if (currentItem.HeroId == heroId)
				{
					heroIndex = cardIdx;
				}
			}

			ShowCardInspectionOverlaySignal.Dispatch(new CardInspectionOverlayConfig{
				ItemsToBeViewed = inspectionItems,
				InitiallyViewedItemIndex = heroIndex,
				ShowCrafting = true,
				Wrapping = false
			});
		}

		/// <summary>
		/// Lists card ids group by group in the panel's view order, then every opened hero in
		/// OpenedHeroes order; both tap handlers index into this order.
		/// </summary>
		private List<InspectionItem> GenerateInspectionItemList()
		{
			List<InspectionItem> inspectionItemList = new List<InspectionItem>();
			List<CardGroupView> cardGroups = PackOpeningSummaryScreenView.CardScreenPanelManager.GetCardGroupViews(CardLocation.Owned);
			for (int rarityIdx = 0; rarityIdx < cardGroups.Count; rarityIdx++)
			{
				int numViewsInGroup = cardGroups[rarityIdx].GetCardCount();
				for (int viewIndex = 0; viewIndex < numViewsInGroup; viewIndex++)
				{
					int uniqueCardKey = cardGroups[rarityIdx].GetCardViewIdByIndex(viewIndex);
					int cardId = ViewIdToCardId[uniqueCardKey];
					inspectionItemList.Add(new InspectionItem(cardId));
				}
			}

			foreach (string heroId in OpenedHeroes)
			{
				inspectionItemList.Add(new InspectionItem(heroId));				
			}
			
			return inspectionItemList;
		}

		/// <summary>
		/// Appends the card id of every view in the owned groups to list and returns the position
		/// of the last appended entry matching cardIdToMatch, or -1 when none matches.
		/// </summary>
		private int AddAllCardsFromGroupsToListReturnIndexIfMatchFound(List<int> list, int cardIdToMatch)
		{
			int foundIndex = -1;

			List<CardGroupView> cardGroups = PackOpeningSummaryScreenView.CardScreenPanelManager.GetCardGroupViews(CardLocation.Owned);
			for (int rarityIdx = 0; rarityIdx < cardGroups.Count; rarityIdx++)
			{
				int numViewsInGroup = cardGroups[rarityIdx].GetCardCount();
				for (int viewIndex = 0; viewIndex < numViewsInGroup; viewIndex++)
				{
					int uniqueCardKey = cardGroups[rarityIdx].GetCardViewIdByIndex(viewIndex);
					int cardId = ViewIdToCardId[uniqueCardKey];
					list.Add(cardId);
					
					if (cardId == cardIdToMatch)
					{
						foundIndex = list.Count - 1;
					}
				}
			}

			return foundIndex;
		}
		
		/// <summary>
		/// Focuses the panel on the card, enables, unhides and raises it to the front, then plays
		/// the rarity's first or extra-copy animation; only extra-copy reveals raise the shown
		/// count.
		/// </summary>
		private void RevealCard(int cardViewId, int rarityIndex, bool increment, bool lastAnim)
		{
			CardGroupView cardGroupView = PackOpeningSummaryPanelView.GetCardGroupView(cardViewId);

			PackOpeningSummaryScreenView.CardScreenPanelManager.FocusOnCard(cardViewId, true);
			cardGroupView.SetForceDisabled(cardViewId, false);
			cardGroupView.SetHidden(cardViewId, false);
			cardGroupView.PopCardToFront(cardViewId);

			// The holder must be a PackOpeningSummaryCardHolderView, otherwise the cast throws.
			PackOpeningSummaryCardHolderView cardHolderView = (PackOpeningSummaryCardHolderView) cardGroupView.GetCardHolderView(cardViewId);
			PlayRevealAnimation(cardHolderView, rarityIndex, increment, lastAnim);
			
			if (increment)
			{
				IncrementCardCount(cardViewId, cardGroupView);
			}
		}

		private void PlayRevealAnimation(PackOpeningSummaryCardHolderView cardHolderView, int rarityIndex,
			bool increment, bool lastAnim)
		{
			// Extra copies use ExtraCopyAnimTrigger and the entrance uses
			// FirstPresentationAnimTrigger, both taken from the card's rarity entry.
			string trigger = increment? PresentationConfig.RarityPresentationConfigs[rarityIndex].ExtraCopyAnimTrigger
				: PresentationConfig.RarityPresentationConfigs[rarityIndex].FirstPresentationAnimTrigger;
			cardHolderView.PlayReveal(trigger, lastAnim);
		}

		/// <summary>
		/// Reads the view's configuration, raises CountAmount by one and writes it back, so the
		/// count climbs with each extra-copy reveal; ShowCount turns on at the first increment.
		/// </summary>
		private static void IncrementCardCount(int cardViewId, CardGroupView groupView)
		{
			CollectionCardFrameViewConfiguration viewConfig = groupView.GetViewConfiguration(cardViewId);
			viewConfig.CountAmount++;
			viewConfig.ShowCount = true;
			groupView.SetViewConfiguration(cardViewId, viewConfig);
		}

		/// <summary>
		/// Focuses the panel on the icon before showing it.
		/// </summary>
		private void RevealHero(CardCollectionHeroIconView iconView)
		{
			PackOpeningSummaryPanelView.FocusOnHeroIcon(iconView);
			iconView.Show();
		}
	}
}
