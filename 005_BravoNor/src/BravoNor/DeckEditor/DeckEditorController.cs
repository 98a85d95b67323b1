/*
 * Runs the deck editor screen on top of the shared card screen base. It points the deck data
 * provider and saver at one deck and hero, connects view events to handlers, and moves single
 * cards between the owned collection and the deck. Each move is checked with CanMoveCard, then
 * applied to CardCounts, then to the card views, then animated, and finally reflected in the
 * header. The back button saves a valid deck, deletes a deck that opened empty and still has too
 * few cards, or otherwise toggles a confirmation screen whose buttons stay, save or autobuild.
 * SetConfig has to run before SetDeckEditorView, because the latter reads DeckEditorConfig and the
 * saver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BravoNor;
using BravoNor.CardInspection;
using BravoNor.Core.Data;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.DeckEditor.Selector;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Inventory;
using BravoNor.UI;
using UnityEngine;
using CardData = BravoNor.Core.Utilities.CardData;
using DeckSelectedSignal = BravoNor.DeckEditor.Selector.DeckSelectedSignal;

namespace BravoNor.DeckEditor
{
	public class DeckEditorController : CardScreenBaseController
	{
		/// <summary>
		/// Localization key that ShowConfirmationScreen translates for the card count label.
		/// </summary>
		private const string DECK_EDITOR_CURRENT_COUNT_LOCKEY = "DECK_EDITOR_CURRENT_COUNT";

		/// <summary>
		/// Marker text for cards with new copies: 3 new copies gives "+3".
		/// </summary>
		protected const string NEW_MARKER_FORMAT_STRING = "+{0}";

		/// <summary>
		/// Seconds of real time, after each deck change, during which the Finish For Me button
		/// ignores taps.
		/// </summary>
		private const float FINISH_FOR_ME_ENABLE_DELAY = 0.5f;

		[Inject]
		public HeroDataService HeroDataService { get; set; }

		[Inject]
		public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }

		[Inject]
		public SoundManagerInterface SoundManagerInterface { private get; set; }

		[Inject]
		public ShowSuperpowerStackScreenSignal ShowSuperpowerStackScreenSignal { private get; set; }

		[Inject]
		public DeckEditorDeckValidator DeckValidator { get; set; }

		[Inject]
		public AutoDeckBuilder AutoDeckBuilder { get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { get; set; }

		[Inject]
		public ShowCardColorDescriptionSignal ShowCardColorDescriptionSignal { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { get; set; }

		[Inject]
		public DeckSelectedSignal DeckSelectedSignal { private get; set; }

		[Inject]
		public NewCardDataProvider NewCardDataProvider { private get; set; }

		[Inject]
		public NewCardDataForDeckProvider NewCardDataForDeckProvider { private get; set; }

		[Inject]
		public PlayerDeckDeckEditorDataProvider PlayerDeckDeckEditorDataProvider { get; set; }

		[Inject]
		public DefaultDeckEditorDeckSaver DefaultDeckEditorDeckSaver { get; set; }

		/// <summary>
		/// Typed copy of the config given to SetConfig. It holds the deck id and hero id that most
		/// methods here read.
		/// </summary>
		protected DeckEditorConfig DeckEditorConfig;
		/// <summary>
		/// The panel manager cast to its concrete type, so the Finish For Me button and the
		/// empty-deck message can be reached.
		/// </summary>
		protected DeckAndCollectionView DeckAndCollectionView;
		/// <summary>
		/// Pool of card frames used only for the flying-card animation. Each frame goes back to the
		/// pool when its flight ends.
		/// </summary>
		protected CollectionCardFrameViewPool FlyingCardFrameViewPool;

		/// <summary>
		/// Set only in SetDeckEditorView. It decides whether backing out may delete the deck and,
		/// through IsEditingExistingDeck, which new-card data applies.
		/// </summary>
		private bool DeckStartedEmpty;
		/// <summary>
		/// Per-deck new-card copies, fetched at setup and again after inventory changes. Sorting
		/// and marker methods read it.
		/// </summary>
		private NewCardDataForDeck DeckNewCardData;
		/// <summary>
		/// Name used for every save. Only OnNewDeckNameEntered replaces it, and only with a
		/// non-empty trimmed name.
		/// </summary>
		private string CurrentDeckName;

		/// <summary>
		/// Realtime timestamp before which HandleFinishForMeTapped does nothing.
		/// </summary>
		private float EarliestTimeToAllowFinishForMe;

		public DeckEditorView DeckEditorView;

		public override void SetConfig(CardScreenConfig config)
		{
			base.SetConfig(config);
			// The cast throws InvalidCastException if any other CardScreenConfig type is passed.
			DeckEditorConfig = (DeckEditorConfig)config;
			// The data provider and the saver are both keyed by this deck id and hero, so the deck
			// contents that are read and the saves that are written refer to the same deck.
			PlayerDeckDeckEditorDataProvider.DeckId = DeckEditorConfig.DeckId;
			PlayerDeckDeckEditorDataProvider.HeroId = DeckEditorConfig.HeroId;
			// The saver comes from the virtual GetDeckEditorDeckSaver, so an overriding saver
			// receives the same ids.
			GetDeckEditorDeckSaver().SetDeckId(DeckEditorConfig.DeckId);
			GetDeckEditorDeckSaver().SetHeroId(DeckEditorConfig.HeroId);
		}

		public override void SetDeckEditorView(CardScreenView view, DeckEditorInstantiatingView owningView)
		{
			base.SetDeckEditorView(view, owningView);

			// Both casts throw if the base view types are not the deck editor ones.
			DeckEditorView = (DeckEditorView)view;
			DeckAndCollectionView = (DeckAndCollectionView)DeckEditorView.CardScreenPanelManager;
			DeckEditorView.DeckHeaderPanelView.OnHeroColorTappedSignal.AddListener(HandleHeroColorTapped);
			DeckEditorView.DeckHeaderPanelView.HeroSelectedPanel.OnHeroTapped.AddListener(HandleHeroTapped);
			DeckAndCollectionView.FinishForMeButton.onClick.AddListener(HandleFinishForMeTapped);

			// The flying frames are built from the same card frame prefab as the screen's normal
			// cards.
			FlyingCardFrameViewPool = new CollectionCardFrameViewPool(
				GameObjectInstantiator,
				CardScreenView.CardFramePrefab.gameObject,
				CardScreenView.UnusedCardHolderGameObject);

			// The autobuild handler is also reached from Finish For Me through
			// HandleFinishForMeTapped.
			DeckEditorInstantiatingView.OnAutobuildButtonPressed.AddListener(OnConfirmationAutobuildButtonPressed);
			DeckEditorInstantiatingView.OnSaveAndLeaveButtonPressed.AddListener(OnConfirmationSaveAndLeaveButtonPressed);
			DeckEditorInstantiatingView.OnStayButtonPressed.AddListener(OnConfirmationStayButtonPressed);
			DeckEditorView.DeckHeaderPanelView.HeroSelectedPanel.OnSuperpowerCardTapped.AddListener(OnPowerStackInspected);
			DeckEditorView.OnNewDeckNameEntered.AddListener(OnNewDeckNameEntered);

			// Initialize the card count for unowned cards
			DeckEditorView.CardScreenPanelManager.SetHeaderCardCount(
				CardLocation.Unowned, CardCounts.GetCardTypeCount(CardLocation.Unowned).ToString());

			// If the deck started empty, cache that, so that backing out while the deck
			// still has too few cards deletes it
			if (CardCounts.GetCardCount(CardLocation.Deck) == 0)
			{
				DeckStartedEmpty = true;
			}

			// Get the data about cards that are new in this deck
			DeckNewCardData = NewCardDataForDeckProvider.GetNewCardDataForDeck(GetDeckId());

			// The name comes from the saver, which SetConfig already pointed at this deck id.
			CurrentDeckName = GetDeckEditorDeckSaver().GetDeckName();
			// This also runs OnDeckContentsChanged, which sets the count, the empty message and
			// the Finish For Me button, and starts its delay.
			SetupViewForHeroAndDeck(DeckEditorConfig.HeroId, CurrentDeckName);
		}

		protected override CardScreenDataProvider GetCardScreenDataProvider()
		{
			// The base class reads card data through this, so every base rebuild uses the player
			// deck provider.
			return PlayerDeckDeckEditorDataProvider;
		}

		protected virtual DeckEditorDeckSaver GetDeckEditorDeckSaver()
		{
			// Every save, delete and name lookup in this class goes through this method, so an
			// override changes all of them together.
			return DefaultDeckEditorDeckSaver;
		}

		private PlayerDeckDeckEditorDataProvider GetPlayerDeckDeckEditorDataProvider()
		{
			// Returns null if an override supplies a different provider type, which is why callers
			// use ?. on the result.
			return GetCardScreenDataProvider() as PlayerDeckDeckEditorDataProvider;
		}

		private string GetDeckId()
		{
			return DeckEditorConfig.DeckId;
		}

		private void HandleHeroColorTapped(CardColor cardColor)
		{
			ShowCardColorDescriptionSignal.Dispatch(cardColor);
		}

		/// <summary>
		/// Builds the superpower stack screen data from the hero's superpower ids. The ids are
		/// copied first, so the reorder below leaves the hero config's list untouched.
		/// </summary>
		private void OnPowerStackInspected()
		{
			HeroConfig heroConfig = HeroDataService.GetHero(DeckEditorConfig.HeroId);
			List<int> superpowerCardIds = heroConfig.SuperpowerCardIds;
			List<int> requestedIds = new List<int>();
			requestedIds.AddRange(superpowerCardIds);

			// Move the primary power to be the first item, so it centers it in front of the stack
			int primaryPowerId = GetPrimarySuperpowerCardId();
			// Example: ids [7, 3, 9] with primary 9 become [9, 3, 7]. With no primary (-1) or a
			// primary not in the list, the order stays as it is.
			for (int i = 0; i < requestedIds.Count; i++)
			{
				if (requestedIds[i] == primaryPowerId)
				{
					int tmp = requestedIds[0];
					requestedIds[0] = requestedIds[i];
					requestedIds[i] = tmp;
					break;
				}
			}

			// Sprites are added index for index with requestedIds, so each sprite lines up with
			// its card id.
			List<Sprite> requestedSprites = new List<Sprite>();
			for (int i = 0; i < requestedIds.Count; i++)
			{
				requestedSprites.Add(CardSpriteCache.GetSprite(requestedIds[i]));
			}

			SuperpowerStackViewData signalSettings = new SuperpowerStackViewData
			{
				CardIds = requestedIds,
				Sprites = requestedSprites,
				Faction = heroConfig.Faction
			};
			ShowSuperpowerStackScreenSignal.Dispatch(signalSettings);
		}

		private void SetupViewForHeroAndDeck(string heroId, string deckName)
		{
			HeroConfig heroConfig = HeroDataService.GetHero(heroId);
			DeckEditorView.CardScreenPanelManager.SetFaction(heroConfig.Faction);
			// The event name is built from the hero id, for example "Meta_SetHeroPlayer_" followed
			// by the id.
			SoundManagerInterface.GenericSoundEvent("Meta_SetHeroPlayer_" + heroId, null);
			DeckEditorView.DeckHeaderDeckInfoBarView.SetDeckName(deckName);

			// The header name is set before the count refresh, and the input field is synced last.
			OnDeckContentsChanged();

			DeckEditorView.DeckNameInputView.SetInputText(deckName);
		}

		protected override void OnAllCardSpritesLoaded()
		{
			base.OnAllCardSpritesLoaded();

			// Runs after sprites load because the primary power sprite comes from the cache. A
			// result of -1 means no primary power, and a null sprite is passed.
			int primaryPowerId = GetPrimarySuperpowerCardId();
			DeckEditorView.SetupForHeroSelectedMode(
				DeckEditorConfig.HeroId,
				primaryPowerId >= 0 ? CardSpriteCache.GetSprite(primaryPowerId) : null);
		}

		protected override void OnBackButtonPressed()
		{
			Core.Utilities.DeckData cards = CardCounts.ToDeckData();
			// The 40 here must match the 40 used in OnDeckContentsChanged and
			// ShowConfirmationScreen.
			DeckEditorDeckValidator.DeckValidity validity = DeckValidator.GetValidityOfDeck(
				DeckEditorConfig.HeroId, cards, 40, PlayerInventoryHolder.GetLocalPlayerInventory());
			if (validity == DeckEditorDeckValidator.DeckValidity.Success)
			{
				// A valid deck is saved, announced as the selected deck, and the editor is closed.
				SaveOverExistingDeck(cards.MainDeckCardIds);

				DeckSelectedSignal.Dispatch(DeckEditorConfig.DeckId);

				LeaveDeckEditor();
			}
			else if (validity == DeckEditorDeckValidator.DeckValidity.TooFewCards && DeckStartedEmpty)
			{
				// A deck that opened empty and still has too few cards is deleted instead of
				// saved.
				GetDeckEditorDeckSaver().DeleteDeck();
				LeaveDeckEditor();
			}
			else
			{
				// Any other result toggles the confirmation screen, so a second back press while
				// it is showing hides it.
				ShowConfirmationScreen(!DeckEditorInstantiatingView.IsConfirmationScreenShowing());
			}
		}

		private void OnConfirmationStayButtonPressed()
		{
			ShowConfirmationScreen(false);
		}

		private void OnConfirmationSaveAndLeaveButtonPressed()
		{
			// Saves whatever the deck currently holds, whether or not it is valid, then leaves.
			Core.Utilities.DeckData cards = CardCounts.ToDeckData();
			SaveOverExistingDeck(cards.MainDeckCardIds);
			LeaveDeckEditor();
		}

		private void OnConfirmationAutobuildButtonPressed()
		{
			// An unknown default theme is only logged. The same theme name is still passed to the
			// builder below.
			if (!AutoDeckBuilder.IsValidTheme(DeckEditorConfig.HeroId, DeckEditorInstantiatingView.DefaultAutoDeckbuilderTheme))
			{
				ChannelLogger.LogError("DECK_EDITOR", $"Default Autobuild theme '{DeckEditorInstantiatingView.DefaultAutoDeckbuilderTheme}' does not exist! Falling back to using a random theme.");
			}

			Core.Utilities.DeckData cards = CardCounts.ToDeckData();
			AutoDeckBuilderResults result = AutoDeckBuilder.BuildDeckForHero(
				DeckEditorConfig.HeroId, DeckEditorInstantiatingView.DefaultAutoDeckbuilderTheme, cards);

			// The built deck is saved first. The counts are then rebuilt from the data provider
			// rather than from result, so the screen shows what the provider reports after the
			// save.
			SaveOverExistingDeck(result.DeckData.MainDeckCardIds);

			CardCounts.BuildFromDeckDataProvider(GetCardScreenDataProvider());
			// Sprites for any newly included cards are loaded, blocking, before the views are
			// recreated.
			CardSpriteCache.LoadSpritesBlocking(CardCounts.GetAllCardTypes());
			ClearAllCardViews();

			AddAllCardsToView();
			OnDeckContentsChanged();

			DeckEditorView.DeckHeaderDeckInfoBarView.PlayAdd();

			ShowConfirmationScreen(false);

			// Waits for layout in every group that has cards, then replays the intro rollout for
			// the deck group only.
			WaitForLayoutUpdateThen(GetCardLocationListForEachGroupWithCards(),
				() =>
				{
					DeckEditorView.CardScreenPanelManager.PrepareIntroRollout(new List<CardLocation> { CardLocation.Deck });
					DoIntroRollout();
				});
		}

		private void LeaveDeckEditor()
		{
			if (IsEditingExistingDeck())
			{
				// This deck was already saved, so all of the "new" markers on the cards are no longer relevant
				NewCardDataForDeckProvider.ClearNewCardDataForDeck(GetDeckId());
			}
			else
			{
				// This deck was not saved when the user entered it, so every card that was shown
				// in the deck or the collection has now been seen.
				MarkAllVisibleCardsAsSeen(CardLocation.Deck);
				MarkAllVisibleCardsAsSeen(CardLocation.Owned);
			}

			// Persisted after either branch, which covers the per-deck clear as well.
			NewCardDataProvider.PersistChanges();

			ScreenLoader.PopScreenByName("DeckEditor");
		}

		/// <summary>
		/// Clears the "deckeditor" new record for each card type in the location. It persists only
		/// when the location has at least one card type.
		/// </summary>
		private void MarkAllVisibleCardsAsSeen(CardLocation location)
		{
			HashSet<int> cardIds = CardCounts.GetCardTypes(location);
			foreach (int cardId in cardIds)
			{
				NewCardDataProvider.ClearNewCardRecord("deckeditor", cardId);
			}
			if (cardIds.Count > 0)
			{
				NewCardDataProvider.PersistChanges();
			}
		}

		private void HandleHeroTapped()
		{
			// Tapping the hero portrait opens up the full CardInspection to view just the hero that's selected
			ShowCardInspectionOverlaySignal.Dispatch(
				new CardInspectionOverlayConfig
				{
					ItemsToBeViewed = new List<InspectionItem> { new InspectionItem(DeckEditorConfig.HeroId) },
					LockUnownedHeroes = false,
					ShowCrafting = false,
					Wrapping = false
				});
		}

		protected override void HandleCardButtonTapped(
			int cardViewId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
		{
			int cardId = CardViews.GetCardId(cardViewId);
			switch (buttonType)
			{
				case CollectionCardButtonUnderlayView.ButtonStyleType.Add:
				case CollectionCardButtonUnderlayView.ButtonStyleType.CantAdd:
					TryMoveCard(cardId, CardLocation.Owned, CardLocation.Deck);
					break;
				case CollectionCardButtonUnderlayView.ButtonStyleType.Remove:
				case CollectionCardButtonUnderlayView.ButtonStyleType.CantRemove:
					TryMoveCard(cardId, CardLocation.Deck, CardLocation.Owned);
					break;
				case CollectionCardButtonUnderlayView.ButtonStyleType.Info:
					GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.InfoTappedAudioEvent));
					ShowCardInspectionOverlaySignal.Dispatch(GetCardInspectionConfig(cardViewId));
					break;
				default:
					// Any other button style throws.
					throw new ArgumentOutOfRangeException();
			}
		}

		private void TryMoveCard(int cardId, CardLocation sourceLocation, CardLocation targetLocation)
		{
			MoveCardFailureReason canMove = CanMoveCard(cardId, sourceLocation, targetLocation);
			switch (canMove)
			{
				case MoveCardFailureReason.Success:
					MoveCard(cardId, sourceLocation, targetLocation);
					// The count sent with the sound is always the number of copies now in the
					// deck, whichever way the card moved.
					int targetLocationCountADScreen = CardCounts.GetCardCount(cardId, CardLocation.Deck);
					GenericSoundSignal.Dispatch(
						GenericSoundData.GetInstance(DeckEditorView.GetAudioEventForMove(targetLocation, targetLocationCountADScreen)));
					break;
				case MoveCardFailureReason.NotEnoughInSource:
					GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.AddFailedOutOfCardsAudioEvent));
					break;
				case MoveCardFailureReason.TooManyInTarget:
					int targetViewId = CardViews.FindViewIdForCardIdInLocation(cardId, targetLocation);
					// A result of -1 means the target has no view for this card, so only the
					// failure sound plays.
					if (targetViewId >= 0)
					{
						DeckEditorView.CardScreenPanelManager.FocusOnCard(targetViewId, false);
						CardGroupView groupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(targetViewId);
						CollectionCardFrameView frameView = groupView.GetCardFrameView(targetViewId);
						if (frameView != null)
						{
							frameView.PingCounter();
						}
					}
					GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.AddFailedTooManyInStackAudioEvent));
					break;
				case MoveCardFailureReason.TooManyInTargetCollection:
					// The header animation marks that the deck as a whole is full, as opposed to a
					// single stack being full.
					DeckEditorView.DeckHeaderDeckInfoBarView.PlayTooMany();
					GenericSoundSignal.Dispatch(GenericSoundData.GetInstance(DeckEditorView.AddFailedTooManyInDeckAudioEvent));
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void MoveCard(int cardId, CardLocation sourceLocation, CardLocation targetLocation)
		{
			// Create flying card before changing the source location's view
			DeckEditorFlyingCardStarter flyingCardStarter =
				new DeckEditorFlyingCardStarter(DeckEditorView, FlyingCardFrameViewPool);
			if (DeckEditorView.DoCardFlyingAnim)
			{
				// Start capturing data about the card flyaway from its source location
				int sourceViewId = CardViews.FindViewIdForCardIdInLocation(cardId, sourceLocation);
				flyingCardStarter.CaptureSourceCard(sourceViewId);
			}

			// First remove the card from the source location, so it can be freed up within the
			// slot limitations of the target location
			CardCounts.RemoveCard(cardId, sourceLocation);
			CardCounts.AddCard(cardId, targetLocation, 1);

			// Then handle changing the view to update the total sources on the card
			RemoveCardViewForMove(cardId, sourceLocation);
			AddCardViewForMove(cardId, targetLocation);

			// The target view is looked up only after the view update, because a first copy gets
			// its view in AddCardViewForMove.
			if (DeckEditorView.DoCardFlyingAnim)
			{
				int targetViewId = CardViews.FindViewIdForCardIdInLocation(cardId, targetLocation);
				if (targetViewId >= 0)
				{
					// Capture the final resting place of the card
					flyingCardStarter.CaptureTargetCard(targetViewId);
					// Start the flight!
					flyingCardStarter.StartFlight(
						DeckEditorView.CardFlyingTime,
						DeckEditorView.CardFlyingFadeOutTime,
						DeckEditorView.CardFlyingTweenType);
				}
				else
				{
					// When the target has no view, such as a card outside the target group's
					// filter, the card flies to a point near the bottom centre of the canvas. A
					// 1080×1920 canvas gives (540, -1720).
					RectTransform canvasRectTransform = DeckEditorView.GetComponentInParent<Canvas>().gameObject.transform as RectTransform;

					// Create a floating point somewhere near the bottom of the screen to head towards.
					Vector2 deviceScreenRatio = new Vector2(canvasRectTransform.sizeDelta.x / 2f, -(canvasRectTransform.sizeDelta.y - 200f));
					flyingCardStarter.CaptureArbitraryLocation(deviceScreenRatio);
					flyingCardStarter.StartFlight(
						DeckEditorView.CardFlyingTime,
						DeckEditorView.CardFlyingFadeOutTime,
						DeckEditorView.CardFlyingTweenType);
				}
			}

			// Only moves that touch the deck refresh the header count and the Finish For Me state.
			if (sourceLocation == CardLocation.Deck || targetLocation == CardLocation.Deck)
			{
				OnDeckContentsChanged();
			}
		}

		private void RemoveCardViewForMove(int cardId, CardLocation location)
		{
			CardScreenView.DeckEditorGroupConfig groupConfig = DeckEditorView.GetGroupConfig(location);
			int viewId = CardViews.FindViewIdForCardIdInLocation(cardId, location);
			// Runs before the view may be removed, while viewId is still valid.
			OnCardRemovedForMove(viewId, location);
			// The view is removed only when its group hides empty stacks and the last copy has
			// left. Otherwise only its count is refreshed.
			if (!groupConfig.AllowZeroCards && CardCounts.GetCardCount(cardId, location) == 0)
			{
				RemoveCardView(viewId);
			}
			else
			{
				RefreshCardViewConfigAfterCountChange(viewId);
			}
		}

		private void AddCardViewForMove(int cardId, CardLocation location)
		{
			int viewId = CardViews.FindViewIdForCardIdInLocation(cardId, location);
			// A result of -1 means no view exists yet. If the card is outside the group's filter,
			// no view is created and nothing more happens.
			if (viewId == -1)
			{
				// Card wasn't already in view, so create it
				if (IsCardWithinFilterForGroup(cardId, location))
				{
					viewId = AddNewCardViewToLocation(cardId, location);
					// The new view goes into the first group view of the location. That group is
					// then re-sorted so the card lands in sorted order.
					CardGroupView groupView = DeckEditorView.CardScreenPanelManager.GetCardGroupViews(location)[0];
					IComparer<int> cardSorterForLocation = GetCardSorterForLocation(location);
					groupView.Sort(cardSorterForLocation);
					OnCardAddedForMove(viewId, true, location);
				}
			}
			else
			{
				// Card was already there, so it can just be updated
				RefreshCardViewConfigAfterCountChange(viewId);
				OnCardAddedForMove(viewId, false, location);
			}
		}

		protected override IComparer<int> GetCardSorterForLocation(CardLocation location)
		{
			IComparer<int> nonNewCardSorter = base.GetCardSorterForLocation(location);
			if (location == CardLocation.Owned)
			{
				// In the owned location only, put the cards that are new to the deck at the top, sorted by
				// the new card sort order.
				HashSet<int> newCardIds = new HashSet<int>();
				// Only entries with at least one relevant new copy count as new. Entries with zero
				// are sorted with the other cards.
				foreach (KeyValuePair<int, NewCardDataForDeck.NewCardDataForDeckEntry> entry in DeckNewCardData.CardIdsToRelevantNewCopies)
				{
					if (entry.Value.RelevantNewCopies > 0)
					{
						newCardIds.Add(entry.Key);
					}
				}
				DeckEditorCardSorter newCardSorter = new DeckEditorCardSorter(CardDataProvider, LocalizationMapper, DeckEditorView.NewCardSortOrder);
				SplitNewAndOldDeckEditorCardSorter sorter = new SplitNewAndOldDeckEditorCardSorter(newCardSorter, nonNewCardSorter, newCardIds);
				return sorter;
			}
			else
			{
				return nonNewCardSorter;
			}
		}

		protected override bool IsNewCard(int cardId, CardLocation cardLocation)
		{
			// When the deck is not being edited, the global "deckeditor" record is used. Otherwise
			// the per-deck data is used, where a missing key means the card is not new.
			if (!IsEditingExistingDeck())
			{
				return NewCardDataProvider.GetNewCardInfo("deckeditor", cardId).NewCopies > 0;
			}
			else
			{
				// The user is editing an existing deck, so check the new card data for this deck.
				return DeckNewCardData.CardIdsToRelevantNewCopies.ContainsKey(cardId)
					&& DeckNewCardData.CardIdsToRelevantNewCopies[cardId].RelevantNewCopies > 0;
			}
		}

		protected override string GetNewMarkerTextOverride(int cardId, CardLocation cardLocation)
		{
			if (!IsEditingExistingDeck())
			{
				NewCardData newCardData = NewCardDataProvider.GetNewCardInfo("deckeditor", cardId);
				// Brand-new cards get no count text. Any other card shows its new-copy count, so 2
				// copies gives "+2".
				return newCardData.IsBrandNew ? string.Empty : string.Format(NEW_MARKER_FORMAT_STRING, newCardData.NewCopies);
			}
			else
			{
				// A card missing from the per-deck data gets an empty marker.
				if (!DeckNewCardData.CardIdsToRelevantNewCopies.ContainsKey(cardId))
				{
					return string.Empty;
				}
				NewCardDataForDeck.NewCardDataForDeckEntry newCardDataForDeckEntry = DeckNewCardData.CardIdsToRelevantNewCopies[cardId];
				return newCardDataForDeckEntry.IsBrandNew ? string.Empty : string.Format(NEW_MARKER_FORMAT_STRING, newCardDataForDeckEntry.RelevantNewCopies);
			}
		}

		private bool IsEditingExistingDeck()
		{
			// True only when the deck had cards on open and has a non-empty id. A deck that opened
			// empty counts as new even if it has an id.
			return !DeckStartedEmpty && !string.IsNullOrEmpty(GetDeckId());
		}

		private void OnCardRemovedForMove(int cardViewId, CardLocation location)
		{
			// Play effects after the card is removed from the deck
			if (location == CardLocation.Deck)
			{
				DeckEditorView.DeckHeaderDeckInfoBarView.PlayRemove();
			}
		}

		private void OnCardAddedForMove(int cardViewId, bool isFirstCopyAdded, CardLocation location)
		{
			CardGroupView cardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(cardViewId);
			if (isFirstCopyAdded)
			{
				// A first copy waits for layout before its grow-in animation, because its view was
				// only just created.
				WaitForLayoutUpdateThen(location, () => HandleNewlyAddedCardCreated(cardViewId));
			}
			else
			{
				// Extra copies bounce only when they are on screen, but the group focuses on them
				// either way.
				if (cardGroupView.IsCardViewIdVisible(cardViewId))
				{
					CollectionCardFrameView frameView = cardGroupView.GetCardFrameView(cardViewId);
					frameView.AnimLittleBounce();
				}
				DeckEditorView.CardScreenPanelManager.FocusOnCard(cardViewId, false);
			}

			// Play effects after the card is added to the deck
			if (location == CardLocation.Deck)
			{
				DeckEditorView.DeckHeaderDeckInfoBarView.PlayAdd();
			}
		}

		protected override void RebuildCardsAfterInventoryChange()
		{
			// Sanitizes the current deck against the changed inventory and sets the result as a
			// provider override for the base rebuild only. Clearing the override afterwards sends
			// later reads back to the provider's normal source.
			Core.Utilities.DeckData deckData = CardCounts.ToDeckData();
			List<int> sanitizedCardsList = DeckValidator.SanitizeDeckList(DeckEditorConfig.HeroId, deckData, PlayerInventoryHolder.GetLocalPlayerInventory());
			PlayerDeckDeckEditorDataProvider playerDeckDeckEditorDataProvider = GetPlayerDeckDeckEditorDataProvider();
			playerDeckDeckEditorDataProvider?.SetDeckContentsOverride(sanitizedCardsList);
			// Refresh the deck new card data only after the provider has had access to the deck contents override
			DeckNewCardData = NewCardDataForDeckProvider.GetNewCardDataForDeck(GetDeckId());

			base.RebuildCardsAfterInventoryChange();

			playerDeckDeckEditorDataProvider?.SetDeckContentsOverride(null);

			OnDeckContentsChanged();

			// Refresh the unowned card count
			DeckEditorView.CardScreenPanelManager.SetHeaderCardCount(
				CardLocation.Unowned, CardCounts.GetCardTypeCount(CardLocation.Unowned).ToString());
		}

		private void HandleNewlyAddedCardCreated(int cardViewId)
		{
			// Runs after a layout wait, and the view may have been removed by then.
			if (!CardViews.HasViewId(cardViewId))
			{
				// The card was removed before this intro anim was able to fire.
				return;
			}
			CardGroupView cardGroupView = DeckEditorView.CardScreenPanelManager.GetCardGroupView(cardViewId);
			if (cardGroupView.IsCardViewIdVisible(cardViewId))
			{
				CollectionCardFrameView frameView = cardGroupView.GetCardFrameView(cardViewId);
				frameView.AnimGrowIn();
			}
			DeckEditorView.CardScreenPanelManager.FocusOnCard(cardViewId, false);
		}

		/// <summary>
		/// Runs after every deck change. At 38 cards the empty message is hidden and Finish For Me
		/// is shown. At 40 the button is hidden, and at 0 the message is shown. Each call also
		/// restarts the tap delay.
		/// </summary>
		protected virtual void OnDeckContentsChanged()
		{
			DeckEditorView.DeckHeaderDeckInfoBarView.SetDeckCardCount(CardCounts.GetCardCount(CardLocation.Deck), 40);
			DeckAndCollectionView.SetEmptyDeckHeaderMessageVisible(CardCounts.GetCardCount(CardLocation.Deck) == 0);
			DeckAndCollectionView.SetFinishForMeButtonVisible(CardCounts.GetCardCount(CardLocation.Deck) != 40);
			ResetFinishForMeTimer();
		}

		private void ResetFinishForMeTimer()
		{
			// A change at 12.0 s of realtime blocks Finish For Me until 12.5 s.
			// realtimeSinceStartup is not affected by time scale.
			EarliestTimeToAllowFinishForMe = Time.realtimeSinceStartup + FINISH_FOR_ME_ENABLE_DELAY;
		}

		private void HandleFinishForMeTapped()
		{
			// Uses the same autobuild path as the confirmation button, gated by the delay, so a
			// tap that lands right after a change is dropped.
			if (Time.realtimeSinceStartup >= EarliestTimeToAllowFinishForMe)
			{
				OnConfirmationAutobuildButtonPressed();
			}
		}

		private void OnNewDeckNameEntered(string newDeckName)
		{
			// A blank or whitespace-only name is ignored. Either way, the input field is reset to
			// the last accepted name.
			newDeckName = newDeckName.Trim();
			if (!string.IsNullOrEmpty(newDeckName))
			{
				DeckEditorView.DeckHeaderDeckInfoBarView.SetDeckName(newDeckName);
				CurrentDeckName = newDeckName;
			}
			DeckEditorView.DeckNameInputView.SetInputText(CurrentDeckName);
		}

		/// <summary>
		/// Returns the first superpower card whose data marks it as primary, or -1 if there is
		/// none. The dictionary's key order decides between several.
		/// </summary>
		private int GetPrimarySuperpowerCardId()
		{
			foreach (int cardId in CardCounts.GetCardCounts(CardLocation.Superpower).Keys)
			{
				CardData data = CardDataProvider.GetCardData(cardId);
				if (data.IsPrimaryPower)
				{
					return cardId;
				}
			}
			return -1;
		}

		private void SaveOverExistingDeck(IEnumerable<int> cards)
		{
			// Overwrites the configured deck with CurrentDeckName and the given cards.
			GetDeckEditorDeckSaver().SaveOverDeck(CurrentDeckName, cards);
		}

		private void ShowConfirmationScreen(bool show)
		{
			DeckEditorInstantiatingView.ShowConfirmationScreen(show);
			// HUD buttons show only while the confirmation screen is hidden and the config does
			// not hide them. The count text is filled in only when the screen is shown.
			DeckEditorInstantiatingView.ShowHudButtons(!show && !CardScreenConfig.HideHudButtons);
			if (show)
			{
				string currentCountString = LocalizationMapper.TranslateString(DECK_EDITOR_CURRENT_COUNT_LOCKEY);
				DeckEditorInstantiatingView.SetConfirmationScreenCardCountText(
					currentCountString,
					CardCounts.GetCardCount(CardLocation.Deck),
					40);
			}
		}
	}
}
