using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.UI;
using BravoNor.Utilities;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Runs a card screen: counts the cards its data provider gives, loads their faces, shows one
	/// card view per card and location in the group the subclass picks, sorts the groups, shows a
	/// card's buttons when it is tapped, filters by name and leaves on the back button.
	/// </summary>
	public abstract class CardScreenBaseController
	{
		[Inject]
		public CardDataProvider CardDataProvider { get; set; }

		[Inject]
		public LocalizationMapper LocalizationMapper { get; set; }

		[Inject]
		public ResourceLoader ResourceLoader { get; set; }

		[Inject]
		public GenericSoundSignal GenericSoundSignal { get; set; }

		[Inject]
		public GameObjectInstantiator GameObjectInstantiator { get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { get; set; }

		[Inject]
		public IRoutineRunner RoutineRunner { get; set; }

		protected CardScreenConfig CardScreenConfig;
		protected CardScreenView CardScreenView;
		protected DeckEditorInstantiatingView DeckEditorInstantiatingView;
		protected CollectionCardFrameViewPool CollectionCardFrameViewPool;
		protected CardSpriteCache CardSpriteCache;
		protected readonly CardScreenCardCountHolder CardCounts = new CardScreenCardCountHolder();
		protected readonly CardScreenCardViews CardViews = new CardScreenCardViews();

		/// <summary>
		/// Cards whose name does not contain this text are hidden; empty shows every card.
		/// </summary>
		protected string CurrentFilter = string.Empty;

		private const int MAX_COPIES_IN_DECK = 4;
		private const int DECK_SIZE = 40;

		protected abstract CardScreenDataProvider GetCardScreenDataProvider();

		/// <summary>
		/// The location's group a card goes in; the first unless the screen has several.
		/// </summary>
		protected virtual int GetGroupIndexForCard(int cardId, CardLocation cardLocation)
		{
			return 0;
		}

		public virtual void SetConfig(CardScreenConfig config)
		{
			CardScreenConfig = config;
		}

		/// <summary>
		/// Lays the screen out and counts its cards; LoadCardViews then shows them.
		/// </summary>
		public virtual void SetDeckEditorView(CardScreenView view, DeckEditorInstantiatingView owningView)
		{
			CardScreenView = view;
			DeckEditorInstantiatingView = owningView;
			CollectionCardFrameViewPool = new CollectionCardFrameViewPool(GameObjectInstantiator, view.CardFramePrefab.gameObject, view.UnusedCardHolderGameObject);
			CardSpriteCache = new CardSpriteCache(ResourceLoader, CardDataProvider);

			view.CardScreenPanelManager.SetupView(CollectionCardFrameViewPool);
			view.CardScreenPanelManager.OnCardTapped.AddListener(HandleCardTapped);
			view.CardScreenPanelManager.OnCardButtonTapped.AddListener(HandleCardButtonTapped);
			view.OnBackButtonTapped.AddListener(OnBackButtonPressed);

			CardCounts.BuildFromDeckDataProvider(GetCardScreenDataProvider());
		}

		/// <summary>
		/// The card views are made once every card face has loaded, then rolled in.
		/// </summary>
		public void LoadCardViews()
		{
			CardSpriteCache.LoadSpritesAsync(CardCounts.GetAllCardTypes(), OnAllCardSpritesLoaded);
		}

		public virtual void OnRemove()
		{
			CardSpriteCache.CancelOutstandingLoads();
			CardScreenView.CardScreenPanelManager.OnCardTapped.RemoveListener(HandleCardTapped);
			CardScreenView.CardScreenPanelManager.OnCardButtonTapped.RemoveListener(HandleCardButtonTapped);
			CardScreenView.OnBackButtonTapped.RemoveListener(OnBackButtonPressed);
		}

		protected virtual void OnAllCardSpritesLoaded()
		{
			AddAllCardsToView();
			WaitForLayoutUpdateThen(GetCardLocationListForEachGroupWithCards(), () =>
			{
				CardScreenView.CardScreenPanelManager.PrepareIntroRollout();
				DoIntroRollout();
			});
		}

		protected void AddAllCardsToView()
		{
			foreach (CardLocation location in new List<CardLocation>(CardCounts.GetLocations()))
			{
				// A location the screen has no group for (the deck editor's superpowers) shows no
				// card views.
				if (CardScreenView.CardScreenPanelManager.GetCardGroupViews(location).Count == 0)
				{
					continue;
				}
				foreach (int cardId in CardCounts.GetCardTypes(location))
				{
					AddNewCardViewToLocation(cardId, location);
				}
				SortCardsInLocation(location);
			}
		}

		protected int AddNewCardViewToLocation(int cardId, CardLocation location)
		{
			int cardViewId = CardScreenView.CardScreenPanelManager.AddCardToLocation(cardId, GetViewConfiguration(cardId, location), location, GetGroupIndexForCard(cardId, location));
			CardViews.Add(cardViewId, cardId, location);
			if (!MatchesFilter(cardId))
			{
				CardScreenView.CardScreenPanelManager.GetCardGroupView(cardViewId).SetForceDisabled(cardViewId, true);
			}
			return cardViewId;
		}

		/// <summary>
		/// Shows the card view's count (and look) again after its location's count changed.
		/// </summary>
		protected void RefreshCardViewConfigAfterCountChange(int cardViewId)
		{
			CardLocation location = CardViews.GetLocation(cardViewId);
			CardScreenView.CardScreenPanelManager.GetCardGroupView(cardViewId).SetViewConfiguration(cardViewId, GetViewConfiguration(CardViews.GetCardId(cardViewId), location));
		}

		/// <summary>
		/// Whether a card may get a view in the location's group: it matches the name filter.
		/// </summary>
		protected bool IsCardWithinFilterForGroup(int cardId, CardLocation location)
		{
			return MatchesFilter(cardId);
		}

		/// <summary>
		/// A copy can move when the source has one; a deck takes at most MAX_COPIES_IN_DECK of a card
		/// and DECK_SIZE cards.
		/// </summary>
		protected MoveCardFailureReason CanMoveCard(int cardId, CardLocation sourceLocation, CardLocation targetLocation)
		{
			if (CardCounts.GetCount(cardId, sourceLocation) == 0)
			{
				return MoveCardFailureReason.NotEnoughInSource;
			}
			if (targetLocation == CardLocation.Deck && CardCounts.GetCount(cardId, CardLocation.Deck) >= MAX_COPIES_IN_DECK)
			{
				return MoveCardFailureReason.TooManyInTarget;
			}
			if (targetLocation == CardLocation.Deck && CardCounts.GetCardCount(CardLocation.Deck) >= DECK_SIZE)
			{
				return MoveCardFailureReason.TooManyInTargetCollection;
			}
			return MoveCardFailureReason.Success;
		}

		/// <summary>
		/// Unowned cards show greyed and without a count; a card offers its group's buttons (Info
		/// unless the screen's group config says otherwise).
		/// </summary>
		protected virtual CollectionCardFrameViewConfiguration GetViewConfiguration(int cardId, CardLocation location)
		{
			CardData card = CardDataProvider.GetCardData(cardId);
			bool isNew = IsNewCard(cardId, location);
			return new CollectionCardFrameViewConfiguration
			{
				ShowCost = true,
				CostAmount = card.DisplaySunCost,
				ShowAttack = card.IsFighter,
				AttackAmount = card.DisplayAttack,
				ShowHealth = card.IsFighter,
				HealthAmount = card.DisplayHealth,
				ShowCount = location != CardLocation.Unowned,
				CountAmount = CardCounts.GetCount(cardId, location),
				ShowNewMarker = isNew,
				NewMarkerTextOverride = isNew ? GetNewMarkerTextOverride(cardId, location) : null,
				Disabled = location == CardLocation.Unowned,
				Faction = card.Faction,
				Color = card.Color,
				Rarity = card.Rarity,
				Set = card.Set,
				IsFighter = card.IsFighter,
				IsPower = card.IsPower,
				CardFace = CardSpriteCache.GetSprite(cardId),
				ButtonTypes = CardScreenView.GetGroupConfig(location).ButtonTypes
			};
		}

		protected void RemoveCardView(int cardViewId)
		{
			CardScreenView.CardScreenPanelManager.RemoveCard(cardViewId);
			CardViews.Remove(cardViewId);
		}

		protected void ClearAllCardViews()
		{
			CardScreenView.CardScreenPanelManager.ClearAllCardViews();
			CardViews.Clear();
		}

		protected virtual void SortCardsInLocation(CardLocation cardLocation)
		{
			CardScreenView.CardScreenPanelManager.SortGroupsInLocation(cardLocation, GetCardSorterForLocation(cardLocation));
		}

		protected virtual IComparer<int> GetCardSorterForLocation(CardLocation location)
		{
			return new DeckEditorCardSorter(CardDataProvider, LocalizationMapper, CardScreenView.SortOrder);
		}

		/// <summary>
		/// The groups lay themselves out at the end of a frame, so the action waits one frame.
		/// </summary>
		protected void WaitForLayoutUpdateThen(List<CardLocation> locations, Action action)
		{
			RoutineRunner.StartCoroutine(WaitAFrameThen(action));
		}

		protected void WaitForLayoutUpdateThen(CardLocation location, Action action)
		{
			WaitForLayoutUpdateThen(new List<CardLocation> { location }, action);
		}

		private IEnumerator WaitAFrameThen(Action action)
		{
			yield return null;
			action();
		}

		protected List<CardLocation> GetCardLocationListForEachGroupWithCards()
		{
			CardScreenPanelManager panelManager = CardScreenView.CardScreenPanelManager;
			return panelManager.GetGroupsWithCards().ConvertAll(group => panelManager.GetGroupLocation(group));
		}

		protected void DoIntroRollout()
		{
			CardScreenView.CardScreenPanelManager.StartIntroRollout(CardScreenView.IntroRolloutStaggerTime, () => { });
		}

		/// <summary>
		/// Shows the tapped card's buttons, closing any other card's.
		/// </summary>
		protected virtual void HandleCardTapped(int cardViewId)
		{
			CardScreenView.CardScreenPanelManager.CollapseAllButtonUnderlays();
			CardScreenView.CardScreenPanelManager.ShowButtonUnderlay(cardViewId, CardScreenView.ButtonUnderlayPrefab);
		}

		protected virtual void HandleCardButtonTapped(int cardViewId, CollectionCardButtonUnderlayView.ButtonStyleType buttonType)
		{
			CardScreenView.CardScreenPanelManager.CollapseAllButtonUnderlays();
		}

		/// <summary>
		/// The cards of the card's group, in the order shown, opening on the card.
		/// </summary>
		protected CardInspectionOverlayConfig GetCardInspectionConfig(int cardViewId)
		{
			CardInspectionOverlayConfig config = new CardInspectionOverlayConfig();
			List<int> viewIds = CardScreenView.CardScreenPanelManager.GetCardGroupView(cardViewId).GetAllCardViewIds();
			foreach (int viewId in viewIds)
			{
				config.ItemsToBeViewed.Add(new InspectionItem(CardViews.GetCardId(viewId)));
			}
			config.InitiallyViewedItemIndex = viewIds.IndexOf(cardViewId);
			return config;
		}

		protected virtual void OnBackButtonPressed()
		{
			ScreenLoader.PopScreens(1);
		}

		/// <summary>
		/// Counts the cards again after the player's inventory changed.
		/// </summary>
		protected virtual void RebuildCardsAfterInventoryChange()
		{
			CardCounts.BuildFromDeckDataProvider(GetCardScreenDataProvider());
		}

		protected virtual bool IsNewCard(int cardId, CardLocation cardLocation)
		{
			return false;
		}

		protected virtual string GetNewMarkerTextOverride(int cardId, CardLocation cardLocation)
		{
			return string.Empty;
		}

		/// <summary>
		/// Hides the cards whose name does not match CurrentFilter and shows the others.
		/// </summary>
		protected void UpdateFilterViewState()
		{
			foreach (int cardViewId in CardViews.GetViewIds())
			{
				CardScreenView.CardScreenPanelManager.GetCardGroupView(cardViewId).SetForceDisabled(cardViewId, !MatchesFilter(CardViews.GetCardId(cardViewId)));
			}
		}

		private bool MatchesFilter(int cardId)
		{
			if (string.IsNullOrEmpty(CurrentFilter))
			{
				return true;
			}
			string name = LocalizationMapper.TranslateString(CardTextConstants.GetName(CardDataProvider.GetCardData(cardId).PrefabName));
			return name.IndexOf(CurrentFilter, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}
	}
}
