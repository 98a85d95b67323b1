/*
 * Drives the hero selection screen: it picks which heroes of the current faction are shown and in
 * what order, chooses the initial hero and deck, and shows that deck's cards in the view.
 * OnRegister runs a fixed sequence: read faction and unlocked heroes, order and cache hero
 * configs, fill the hero picker, auto-build missing default decks, record refresh suggestions, and
 * finally focus and show the chosen hero and deck. The current hero and deck live in
 * GameConfig.PlayerSelectionData, which nearly every handler reads and rewrites through
 * SetCurrentSelection. Local data holds seen cards, seen heroes and refresh timestamps, and is
 * persisted by the refresh helpers. Card views are created asynchronously, and
 * HandleAllCardViewsLoaded sorts and attaches them once the factory finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BravoNor.CardInspection;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.CustomDeckList;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.HeadQuarters;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.Progression;
using BravoNor.Quests;
using BravoNor.Store;
using BravoNor.Tutorial;
using BravoNor.UI;
using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using ChannelLogger = BravoNor.Engine.ChannelLogger;

namespace BravoNor.HeroSelect
{
    public class HeroSelectScreenViewMediator : Mediator
    {
        [Inject]
        public HeroSelectScreenView View { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public HeroViewFromGuidFactory HeroViewFromGuidFactory { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public GameTypeSignalDecider SignalDecider { private get; set; }

        [Inject]
        public ShowContentLockedSignal ShowContentLockedSignal { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        [Inject]
        public GenericSoundSignal GenericSoundSignal { private get; set; }

        [Inject]
        public UnlockedHeroesSelector UnlockedHeroesSelector { private get; set; }

        [Inject]
        public AutoDeckBuilder AutoDeckBuilder { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public AutoBuildDeckQuestSignal AutoBuildDeckQuestSignal { private get; set; }

        [Inject]
        public ShowCardInspectionOverlaySignal ShowCardInspectionOverlaySignal { private get; set; }

        [Inject]
        public DeckDataService DeckDataService { private get; set; }

        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public CustomDeckListConverter CustomDeckListConverter { private get; set; }

        [Inject]
        public CustomDeckListProvider CustomDeckListProvider { private get; set; }

        [Inject]
        public ShowTeamBuilderSignal ShowTeamBuilderSignal { private get; set; }

        [Inject]
        public ConfigDataProviderDecider DataProviderDecider { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public HeroSelectScreenCardViewFactory HeroSelectScreenCardViewFactory { private get; set; }

        [Inject]
        public ProgressionUtility ProgressionUtility { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public SelectAndEditDeckSignal SelectAndEditDeckSignal { private get; set; }

        [Inject]
        public ShowStoreSignal ShowStoreSignal { private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        [Inject]
        public HeroSelectScreenVisibleSignal HeroSelectScreenVisibleSignal { private get; set; }

        [Inject]
        public PushTopHudConfigSignal PushTopHudConfigSignal { private get; set; }

        [Inject]
        public PopTopHudConfigSignal PopTopHudConfigSignal { private get; set; }

        [Inject]
        public FinalizeDeckSignal FinalizeDeckSignal { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        [Inject]
        public TutorialOverlayedSignal TutorialOverlayedSignal { private get; set; }

        /// <summary>
        /// Hero ids unlocked for the current faction, set once in OnRegister; HeroUnlocked and
        /// every check built on it read this list, so it must be filled before the picker or
        /// ordering code runs.
        /// </summary>
        private IList<string> UnlockedHeroes;

        /// <summary>
        /// Hero id to the DeckData last converted for display; BuildDefaultDecks resets each
        /// unlocked hero's entry to null until ShowDeckForHero fills it again.
        /// </summary>
        private readonly Dictionary<string, DeckData> SelectedDecks = new Dictionary<string, DeckData>();
        /// <summary>
        /// Hero id to the deck id last chosen for that hero, so switching back to a hero through
        /// ShowDefaultDeckForHero restores the deck it had before.
        /// </summary>
        private readonly Dictionary<string, string> SelectedDeckIds = new Dictionary<string, string>();
        /// <summary>
        /// Hero id to HeroConfig, filled by CacheHeroConfigs from the ordered faction list; every
        /// lookup through the indexer throws KeyNotFoundException for an id that was not cached.
        /// </summary>
        private readonly Dictionary<string, HeroConfig> HeroConfigCache = new Dictionary<string, HeroConfig>();

        /// <summary>
        /// The order of steps matters: UnlockedHeroes must exist before ordering and picker setup,
        /// default decks must be built before the initial deck is looked up, and the selection must
        /// be written to GameConfig before FocusOnHero reads it back through GetCurrentHero.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();

            AddListeners();

            // The provider chosen here supplies the faction plus the hero, deck id and deck name
            // used as the initial suggestion.
            var configDataProvider = DataProviderDecider.Decide();
            var factionType = configDataProvider.GetFaction();

            // The card view factory needs its markers and holder before any CreateCardViews call,
            // which happens later through ShowDeckForHero.
            HeroSelectScreenCardViewFactory.SetCreationConfiguration(View.NewContentMarker.gameObject, View.CardCounter.gameObject, View.LoadedCardHolder);
            UnlockedHeroes = UnlockedHeroesSelector.GetUnlockedHeroes(factionType);

            // Caching uses the ordered list, so every hero shown in the picker, locked or not, has
            // a config entry.
            var orderedHeroList = GetOrderedHeroListForFaction(factionType);
            CacheHeroConfigs(orderedHeroList);

            // True when an unlocked, non-default hero the user service has no record of exists;
            // the picker is then already expanded, and FocusOnHero below receives false as its
            // last argument.
            var zoomToUnlockedHero = SetupHeroPickerView(orderedHeroList);
            View.SetFaction(factionType);
            // Runs before the deck lookup below so that heroes without a usable default deck get
            // one built and persisted first.
            BuildDefaultDecks(UnlockedHeroes);
            UpdateRefreshSuggestionsForHeroes(UnlockedHeroes);

            var defaultHeroId = configDataProvider.GetHeroId();
            var currentSelectionDeckId = configDataProvider.GetDeckId();
            var deckName = configDataProvider.GetDeckName();
            // With no stored deck name, a default name is derived from the provider's hero id,
            // which is passed straight in without translation.
            if (string.IsNullOrEmpty(deckName))
            {
                deckName = HeroTextConstants.GetDefaultDeckName(defaultHeroId);
            }

            // A stored hero id is used only when it is unlocked; otherwise the first hero of the
            // ordered list is taken.
            var initialHeroId = FindValidInitialHeroId(defaultHeroId, orderedHeroList);

            // A hero already present in GameConfig takes priority over the provider's hero, so
            // returning to this screen keeps the previous choice; this override does not check the
            // unlock state.
            if (!string.IsNullOrEmpty(GetCurrentHero()))
            {
                initialHeroId = GetCurrentHero();
            }

            // Resolves the deck list by file name, falling back to the hero's first list or a new
            // list made from the name and id given.
            var initialDeck = GetDeckListForHeroAndDeckId(initialHeroId, deckName, currentSelectionDeckId);
            var defaultDeckFileName = initialDeck.DeckFileName;

            // The deck file name is checked again so that a missing deck falls back to the hero's
            // default deck file before it is stored.
            SetInitialHeroAndDeckFromSuggestions(initialHeroId, defaultDeckFileName);
            View.FocusOnHero(HeroConfigCache[GetCurrentHero()], HeroViewFromGuidFactory, !zoomToUnlockedHero);
            UpdateViewForNewHero(GetCurrentHero());

            View.SetIsTeamEditorUnlocked(ProgressionUtility.IsTeamBuildingUnlocked());

            // The unlock sequence is delayed one second through the Wait coroutine rather than
            // shown immediately.
            if (ProgressionUtility.IsTeamBuildingUnlocking()) {
                StartCoroutine(Wait(1f, ShowTeamBuilderUnlockSequence));
            }

            // This pushed HUD configuration is popped again in OnRemove, so the two calls must
            // stay paired.
            PushTopHudConfigSignal.Dispatch(new TopHudConfig {
                ShowGemCount = false,
                ShowQuestsMarker = true,
                ShowSettingsButton = false,
            });

            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.HeroSelection);

            // Registered last and apart from AddListeners, but removed with the others in
            // RemoveListeners.
            TutorialOverlayedSignal.AddListener(TutorialBegan);
        }

        /// <summary>
        /// Collapses the hero picker when a tutorial overlay begins, if it is open.
        /// </summary>
        private void TutorialBegan() {
            if (View.HeroPicker.GetIsExpanded())
            {
                View.HeroPicker.Collapse();
            }
        }

        /// <summary>
        /// Stops the avatar's pending load and empties the card view factory cache so nothing
        /// loaded for this screen lands after removal.
        /// </summary>
        public override void OnRemove()
        {
            base.OnRemove();
            RemoveListeners();
            View.HeroAvatarView.StopActiveLoadRequest();
            HeroSelectScreenCardViewFactory.FlushCache();
            PopTopHudConfigSignal.Dispatch();
        }

        /// <summary>
        /// Plays the view's unlock animation and tags the user with TeamBuilder set to 1.
        /// </summary>
        void ShowTeamBuilderUnlockSequence()
        {
            View.ShowTeamBuilderUnlockSequence();
            UserService.Tag(UserTag.TeamBuilder, 1);
        }

        /// <summary>
        /// Coroutine that waits the given seconds of scaled game time, then calls the callback
        /// once.
        /// </summary>
        IEnumerator Wait(float time, Action callBack)
        {
            yield return new WaitForSeconds(time);
            callBack.Invoke();
        }
        
        /// <summary>
        /// Validates the deck id for the hero before storing it, so an id that cannot be found is
        /// replaced by the hero's default deck file name.
        /// </summary>
        private void SetInitialHeroAndDeckFromSuggestions(string initialHeroId, string defaultDeckId)
        {
            var validDeckId = GetValidDeckIdForHero(initialHeroId, defaultDeckId);
            SetCurrentSelection(initialHeroId, validDeckId);
        }
        
        /// <summary>
        /// Falls back to the first entry of the ordered list, so the list must not be empty; an
        /// empty list makes the index throw ArgumentOutOfRangeException.
        /// </summary>
        private string FindValidInitialHeroId(string defaultHeroId, List<HeroSelectViewParameters> allHeroes)
        {
            var initialHeroIsValid = !string.IsNullOrEmpty(defaultHeroId) && UnlockedHeroes.Contains(defaultHeroId);
            var initialHeroId = initialHeroIsValid ? defaultHeroId : allHeroes[0].HeroId;
            return initialHeroId;
        }

        /// <summary>
        /// Each listener added here has a matching removal in RemoveListeners; a new subscription
        /// needs both.
        /// </summary>
        private void AddListeners()
        {
            View.OnPlayButtonTappedSignal.AddListener(HandlePlayButtonTapped);
            View.OnDeckButtonTappedSignal.AddListener(HandleDeckButtonTapped);
            View.OnRefreshButtonTappedSignal.AddListener(HandleRefreshButtonTapped);
            View.OnEditButtonTappedSignal.AddListener(HandleDeckEdit);
            View.CardInspectionRequestedSignal.AddListener(HandleCardInspectionRequested);
            View.OnHeroPickerOptionTapped.AddListener(HandleHeroPicked);
            View.OnStoreButtonTappedSignal.AddListener(HandleStoreButtonTapped);
            View.HeroPicker.ExpandedSignal.AddListener(HandleHeroPickerExpanded);
            View.HeroPicker.CollapsedSignal.AddListener(HandleHeroPickerCollapsed);
            View.OnHeroTappedSignal.AddListener(OnHeroTapped);
            SelectAndEditDeckSignal.AddListener(HandleSelectAndEdit);
            HeroSelectScreenVisibleSignal.AddListener(OnVisible);
        }

        private void RemoveListeners()
        {
            View.OnPlayButtonTappedSignal.RemoveListener(HandlePlayButtonTapped);
            View.OnDeckButtonTappedSignal.RemoveListener(HandleDeckButtonTapped);
            View.OnRefreshButtonTappedSignal.RemoveListener(HandleRefreshButtonTapped);
            View.OnEditButtonTappedSignal.RemoveListener(HandleDeckEdit);
            View.CardInspectionRequestedSignal.RemoveListener(HandleCardInspectionRequested);
            View.OnHeroPickerOptionTapped.RemoveListener(HandleHeroPicked);
            View.OnStoreButtonTappedSignal.RemoveListener(HandleStoreButtonTapped);
            View.HeroPicker.ExpandedSignal.RemoveListener(HandleHeroPickerExpanded);
            View.HeroPicker.CollapsedSignal.RemoveListener(HandleHeroPickerCollapsed);
            View.OnHeroTappedSignal.RemoveListener(OnHeroTapped);
            SelectAndEditDeckSignal.RemoveListener(HandleSelectAndEdit);
            HeroSelectScreenVisibleSignal.RemoveListener(OnVisible);
            TutorialOverlayedSignal.RemoveListener(TutorialBegan);
        }

        /// <summary>
        /// Redraws the current hero's deck whenever the screen becomes visible again, using the
        /// deck name stored in GameConfig, which SetCurrentSelection never writes.
        /// </summary>
        private void OnVisible()
        {
            ShowDeckForHero(GetCurrentHero(), GetCurrentDeckName(), GetCurrentDeck());
        }
        #region Will suggest refresh and refresh

        /// <summary>
        /// Records a refresh suggestion for each hero that has unseen cards, unless one is already
        /// pending. Example: last refresh at 10:00, last suggestion at 09:00, new cards at 11:00
        /// and an unseen matching card, so the suggestion becomes now. A suggestion at 12:00 would
        /// instead count as pending and be skipped.
        /// </summary>
        private void UpdateRefreshSuggestionsForHeroes(IEnumerable<string> heroList)
        {
            var localData = LocalDataProvider.GetLocalData();
            var lastReceivedNewCards = localData.LastReceivedNewCards;
            var wroteNewLocalData = false;
            foreach (var heroId in heroList)
            {
                // A hero absent from either map gets DateTime.MinValue, so an unknown hero is
                // never treated as having a pending suggestion.
                var refreshForHero = localData.LastDeckRefreshedForHero.ContainsKey(heroId) ? localData.LastDeckRefreshedForHero[heroId] : DateTime.MinValue;
                var suggestionForHero = localData.LastDeckRefreshSuggestedForHero.ContainsKey(heroId) ? localData.LastDeckRefreshSuggestedForHero[heroId] : DateTime.MinValue;

                if (suggestionForHero > refreshForHero)
                {
                    // There is already a persisted suggestion for this hero
                    continue;
                }
                // Both conditions are needed: cards received after the last suggestion, and at
                // least one of them unseen and matching this hero.
                if (lastReceivedNewCards > suggestionForHero && HasNewCardsForHero(heroId))
                {
                    // There are new cards since the last refresh for this hero
                    localData.LastDeckRefreshSuggestedForHero[heroId] = DateTime.UtcNow;
                    wroteNewLocalData = true;
                }
            }
            // Local data is persisted at most once for the whole loop, and only when something
            // changed.
            if (wroteNewLocalData)
            {
                LocalDataProvider.PersistLocalData();
            }
        }

        /// <summary>
        /// A suggestion is pending while it is newer than the last refresh. Example: both missing
        /// gives MinValue &gt; MinValue, which is false, so nothing is suggested.
        /// </summary>
        private bool ShouldSuggestRefreshForHero(string heroId) {
            var localData = LocalDataProvider.GetLocalData();
            var refreshForHero = localData.LastDeckRefreshedForHero.ContainsKey(heroId) ? localData.LastDeckRefreshedForHero[heroId] : DateTime.MinValue;
            var suggestionForHero = localData.LastDeckRefreshSuggestedForHero.ContainsKey(heroId) ? localData.LastDeckRefreshSuggestedForHero[heroId] : DateTime.MinValue;

            return suggestionForHero > refreshForHero;
        }

        /// <summary>
        /// Shows the suggestion and stamps it as now, keeping it pending until a refresh stamp
        /// later than it is written.
        /// </summary>
        private void SuggestRefreshForHero(string heroId)
        {
            View.SetSuggestADeckRefreshEnabled(true);
            RememberThatWeSuggestedARefresh(heroId);
        }
        
        private void RememberThatWeSuggestedARefresh(string heroId)
        {
            var localData = LocalDataProvider.GetLocalData();
            localData.LastDeckRefreshSuggestedForHero[heroId] = DateTime.UtcNow;
            LocalDataProvider.PersistLocalData();
        }

        /// <summary>
        /// Hides the suggestion and stamps the refresh as now; being later than any earlier
        /// suggestion, it clears the pending state in ShouldSuggestRefreshForHero.
        /// </summary>
        private void RememberThatWeRefreshedADeck(string heroId) {
            View.SetSuggestADeckRefreshEnabled(false);
            var localData = LocalDataProvider.GetLocalData();
            localData.LastDeckRefreshedForHero[heroId] = DateTime.UtcNow;
            LocalDataProvider.PersistLocalData();
        }
        #endregion

        #region Hero Selection Handling

        /// <summary>
        /// Taps on locked heroes are ignored, so focus, labels and deck only change for unlocked
        /// ones.
        /// </summary>
        private void HandleHeroPicked(string heroId)
        {
            if (HeroUnlocked(heroId))
            {
                View.FocusOnHero(HeroConfigCache[heroId], HeroViewFromGuidFactory, true);
                UpdateViewForNewHero(heroId);
                ShowDefaultDeckForHero(heroId);
            }
        }

        /// <summary>
        /// Opens card inspection on the selected hero's first superpower card only; the hero config
        /// needs at least one superpower id, or the index throws.
        /// </summary>
        private void OnHeroTapped()
        {
            var heroId = View.GetSelectedHeroViewParameters().HeroId;
            var heroConfig = HeroConfigCache[heroId];
            var superpowerCardId = heroConfig.SuperpowerCardIds[0];
            var cardIds = new List<int>()
            {
                superpowerCardId
            };

            ShowCardInspectionOverlaySignal.Dispatch(new CardInspectionOverlayConfig
            {
                ItemsToBeViewed = cardIds.ConvertAll(id => new InspectionItem(id)),
                InitiallyViewedItemIndex = 0,
                Wrapping = false
            });
        }

        /// <summary>
        /// Writes hero, deck and asset ids into GameConfig, leaving DeckName untouched, and
        /// remembers the deck id per hero; the hero must be in HeroConfigCache.
        /// </summary>
        private void SetCurrentSelection(string heroId, string deckId)
        {
            var heroAssetId = HeroConfigCache[heroId].AssetId;
            GameConfig.PlayerSelectionData.HeroId = heroId;
            GameConfig.PlayerSelectionData.DeckId = deckId;
            GameConfig.PlayerSelectionData.HeroAssetId = heroAssetId;

            SelectedDeckIds[heroId] = deckId;
        }

        private string GetCurrentDeck()
        {
            return GameConfig.PlayerSelectionData.DeckId;
        }

        private string GetCurrentDeckName()
        {
            return GameConfig.PlayerSelectionData.DeckName;
        }

        private string GetCurrentHero()
        {
            return GameConfig.PlayerSelectionData.HeroId;
        }
        #endregion

        #region Input Handling

        /// <summary>
        /// Editing counts as a refresh, so any pending suggestion is cleared before the team
        /// builder opens.
        /// </summary>
        private void HandleDeckEdit() {
            RememberThatWeRefreshedADeck(GetCurrentHero());
            ShowTeamBuilderSignal.Dispatch();
        }

        private void HandleStoreButtonTapped()
        {
            ShowStoreSignal.Dispatch(StoreTab.Default);
        }

        private void HandleHeroPickerExpanded()
        {
            View.HeroPickerFader.Show();
            GenericSoundSignal.Dispatch(new GenericSoundData("Play_GUI_HeroSelect_HeroPicker_Open"));
        }

        private void HandleHeroPickerCollapsed()
        {
            View.HeroPickerFader.Hide();
            GenericSoundSignal.Dispatch(new GenericSoundData("Play_GUI_HeroSelect_HeroPicker_Close"));
        }

        /// <summary>
        /// The received value is stored as the deck id for the current hero before the team builder
        /// opens.
        /// </summary>
        private void HandleSelectAndEdit(string deckName)
        {
            SetCurrentSelection(GetCurrentHero(), deckName);
            ShowTeamBuilderSignal.Dispatch();
        }

        private void HandleCardInspectionRequested(List<int> cardGuids, int indexInList)
        {
            ShowCardInspectionOverlaySignal.Dispatch(new CardInspectionOverlayConfig
            {
                ItemsToBeViewed = cardGuids.ConvertAll(id => new InspectionItem(id)),
                InitiallyViewedItemIndex = indexInList,
                Wrapping = false
            });
        }

        /// <summary>
        /// Rebuilds the current hero's default deck with an empty theme name, then redraws; the
        /// auto-build quest signal is dispatched first.
        /// </summary>
        private void HandleRefreshButtonTapped()
        {
            var heroId = GetCurrentHero();
            AutoBuildDeckQuestSignal.Dispatch();
            TryBuildDeckForHero(heroId, string.Empty, GameConfig.PlayerSelectionData.DeckId);
            ShowDefaultDeckForHero(heroId);
        }

        /// <summary>
        /// A locked current hero shows the content locked message instead of starting a game.
        /// </summary>
        private void HandlePlayButtonTapped()
        {
            if (HeroUnlocked(GetCurrentHero()))
            {
                StartGame();
            }
            else
            {
                ShowContentLockedSignal.Dispatch();
            }
        }

        /// <summary>
        /// Selection is finalized before the game signal chosen by SignalDecider is dispatched, so
        /// seen heroes and the deck are recorded first.
        /// </summary>
        private void StartGame()
        {
            FinalizeSelection();
            SignalDecider.Decide().Dispatch();
        }

        /// <summary>
        /// Reuses the injected screen descriptor, clearing its prefab paths so only the deck choice
        /// prefab is loaded as an overlay.
        /// </summary>
        private void HandleDeckButtonTapped()
        {
            Screen.PrefabPaths.Clear();
            Screen.PrefabPaths.Add("Prefabs/UI/DeckChoiceScreen");
            Screen.Name = "DeckChoiceScreen";
            ScreenLoader.OverlayScreenAsync(Screen);
        }
        #endregion
        
        #region HeroToDeckView Building

        /// <summary>
        /// Fetches each hero's config once from HeroDataService; a repeated id overwrites its
        /// entry.
        /// </summary>
        private void CacheHeroConfigs(IEnumerable<HeroSelectViewParameters> heroList)
        {
            foreach (var hero in heroList) {
                var heroId = hero.HeroId;
                HeroConfigCache[heroId] = HeroDataService.GetHero(heroId);
            }
        }
        
        /// <summary>
        /// Adds one picker option per hero and sets the label to unlocked over total, for example
        /// "3/5" when three of five heroes are unlocked.
        /// </summary>
        private bool SetupHeroPickerView(ICollection<HeroSelectViewParameters> heroList)
        {
            var unlockedCount = 0;
            var firstUnseenUnlockedHero = false;
            
            foreach (var heroSelectViewParameters in heroList)
            {
                var heroId = heroSelectViewParameters.HeroId;
                var isUnlocked = HeroUnlocked(heroId);
                var isNew = false;
                // The two default heroes are never marked new and never trigger the expanded
                // picker.
                if (!IsDefaultHero(heroId))
                {
                    // Only the first matching hero sets the flag; later ones leave it unchanged.
                    if (!firstUnseenUnlockedHero && !UserService.IsHeroDefined(heroId) && isUnlocked)
                    {
                        firstUnseenUnlockedHero = true;
                    }
                    // New means unlocked with zero games played according to UserService.
                    isNew = UserService.GetHeroGamesPlayed(heroId) == 0 && isUnlocked;
                }
                
                var heroSprite = HeroResourceLoader.LoadSmallIconSpriteForHero(ResourceLoader, heroId);
                View.AddHeroPickerOption(heroSprite, heroId, isUnlocked, isNew);
                
                if (isUnlocked)
                {
                    unlockedCount++;
                }
            }
            View.HeroPickerCountLabel.text = $"{unlockedCount}/{heroList.Count}";
            
            // The picker opens on its own when there is an unlocked hero the user service has no
            // record of, and the same flag is returned to the caller.
            if (firstUnseenUnlockedHero)
            {
                View.HeroPicker.Expand();
            }

            return firstUnseenUnlockedHero;
        }

        /// <summary>
        /// Treats exactly these two ids as default heroes; every other id counts as non-default.
        /// </summary>
        private bool IsDefaultHero(string heroId) {
            if (heroId == "Penelopea" ||
                heroId == "CptBrainz") {
                return true;
            }
            return false;
        }
        #endregion

        #region View Update

        /// <summary>
        /// Plays a hero-specific sound event built from the id, for example
        /// "Meta_HeroSelect_CptBrainz", then the generic change sound, and updates name, colors and
        /// refresh hint.
        /// </summary>
        private void UpdateViewForNewHero(string heroId)
        {
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance("Meta_HeroSelect_" + heroId));
            GenericSoundSignal.Dispatch(GenericSoundData.GetInstance("Play_HeroSelectionChanged"));
            SetHeroLabelText(heroId);
            SetHeroColorIdentity(heroId);
            // The refresh hint is either shown and restamped, or explicitly hidden, so a hint from
            // the previous hero never stays visible.
            if (ShouldSuggestRefreshForHero(heroId))
            {
                SuggestRefreshForHero(heroId);
            }
            else
            {
                View.SetSuggestADeckRefreshEnabled(false);
            }
        }

        private void SetHeroLabelText(string heroId)
        {
            // Locked heroes show "???" instead of a translated name.
            var localizedHeroName = HeroUnlocked(heroId) ? LocalizationMapper.TranslateString(HeroTextConstants.GetNameLocKey(heroId)) : "???";
            View.SetHeroName(localizedHeroName);
        }
            
        private void SetHeroColorIdentity(string heroId)
        {
            var heroConfig = HeroConfigCache[heroId];
            View.SetHeroColors(heroConfig.Colors);
        }
        
        /// <summary>
        /// Restores the deck last chosen for this hero if it is still valid, else the default deck
        /// file; the localized default name is only used when no deck list matches.
        /// </summary>
        private void ShowDefaultDeckForHero(string heroId)
        {
            var potentiallyValidDeck = SelectedDeckIds.ContainsKey(heroId) 
                ? SelectedDeckIds[heroId] : string.Empty;
            var deckId = GetValidDeckIdForHero(heroId, potentiallyValidDeck);
            ShowDeckForHero(heroId, LocalizedDefaultDeckName(heroId), deckId);
        }
        #endregion

        #region View Data

        // Show new heroes first and locked heroes last.
        private List<HeroSelectViewParameters> GetOrderedHeroListForFaction(FactionType faction)
        {
            // Three passes keep the view's order inside each group. Example: heroes A, B and C
            // where A is unlocked and seen, B is locked, and C is unlocked and unseen, gives C, A,
            // B.
            var orderedHeroes = new List<HeroSelectViewParameters>();
            var seenHeroes = LocalDataProvider.GetLocalData().SeenHeroes;
            
            var allHeroesForFaction = View.GetHeroListForFaction(faction);
            foreach (var hero in allHeroesForFaction)
            {
                // Add unlocked heroes that are new first.
                if (!HeroUnlocked(hero.HeroId) || seenHeroes.Contains(hero.HeroId))
                {
                    continue;
                }
                orderedHeroes.Add(hero);
            }
            foreach (var hero in allHeroesForFaction)
            {
                // add seen heroes as well.
                if (!HeroUnlocked(hero.HeroId) || !seenHeroes.Contains(hero.HeroId))
                {
                    continue;
                }
                orderedHeroes.Add(hero);
            }
            foreach (var hero in allHeroesForFaction)
            {
                // Add locked heroes last.
                if (HeroUnlocked(hero.HeroId))
                {
                    continue;
                }
                orderedHeroes.Add(hero);
            }

            return orderedHeroes;
        }
        
        /// <summary>
        /// A deck known to DeckDataService is kept; an empty id or a null result falls through to
        /// the default deck file name.
        /// </summary>
        private string GetValidDeckIdForHero(string heroId, string potentialDeckId) {
            try {
                if (!string.IsNullOrEmpty(potentialDeckId) && DeckDataService.GetDeck(potentialDeckId) != null) {
                    return potentialDeckId;
                }
            }
            catch (MissingDeckException) {
                // When DeckDataService throws MissingDeckException, the id is still kept if one of
                // the hero's custom deck lists has that file name.
                var deckLists = CustomDeckListProvider.GetDeckListsForHero(heroId);
                if (deckLists.Find(deck => deck.DeckFileName == potentialDeckId) != null) {
                    return potentialDeckId;
                }
            }
            return HeroTextConstants.GetDefaultDeckFileName(heroId);
        }

        /// <summary>
        /// Stores the selection first, then rebuilds card views; for a locked hero only the views
        /// are cleared and the deck choice button hidden, while the refresh button remains hidden.
        /// </summary>
        private void ShowDeckForHero(string heroId, string deckName, string deckId)
        {
            SetCurrentSelection(heroId, deckId);

            var deckListForHeroAndDeckId = GetDeckListForHeroAndDeckId(heroId, deckName, deckId);

            View.ClearCardViews();

            var heroIsUnlocked = HeroUnlocked(heroId);
            // The refresh button appears only for unlocked heroes whose selected deck is the
            // default deck file, since refresh rebuilds that deck.
            var showRefreshButton = heroIsUnlocked;
            
            if (heroIsUnlocked)
            {
                View.DeckLabel.text = deckListForHeroAndDeckId.DeckName;
                var deckData = CustomDeckListConverter.ConvertToDeckData(deckListForHeroAndDeckId);
                // Caches the converted deck per hero; CreateCardViews then starts the asynchronous
                // load.
                SelectedDecks[heroId] = deckData;
                CreateCardViews(deckData);
                showRefreshButton = (deckId == HeroTextConstants.GetDefaultDeckFileName(heroId));
                View.SetPlayEnabled(true);
            }
            View.RefreshButton.SetActive(showRefreshButton);
            View.DeckChoiceButton.SetActive(heroIsUnlocked);
        }

        /// <summary>
        /// Power cards go to power slots, flagged when listed among the hero's superpowers, and
        /// other cards to regular slots; layout runs once after all are added.
        /// </summary>
        private void AttachCardViewsToView(HeroConfig heroConfig, IEnumerable sortedCardIds, Dictionary<int, CardView> cardViews)
        {
            var localData = LocalDataProvider.GetLocalData();
            foreach (int cardId in sortedCardIds)
            {
                // The dictionary must hold a view for every sorted id, which holds when the ids
                // come from its own keys.
                var cardView = cardViews[cardId];
                var cardData = CardDataProvider.GetCardData(cardId);
                if (cardData.IsPower)
                {
                    var isSuperpower = heroConfig.SuperpowerCardIds.Contains(cardId);
                    View.AddPowerView(cardId, cardView, isSuperpower);
                }
                else
                {
                    View.AddCardView(cardId, cardView);
                }
                
                // add reveal effects for new copies of cards
                var hasNeverSeenCard = !localData.SeenCards.Contains(cardId);
                var hasNeverSeenCopyOfCard = !localData.SeenCardCopies.Contains(cardId);
                // A reveal effect plays when either the card or a copy of it has not been seen
                // yet.
                if (hasNeverSeenCard || hasNeverSeenCopyOfCard)
                {
                    cardView.CardReveal();
                }
            }

            View.PositionCardViews();
        }

        /// <summary>
        /// Always returns a non-null list: a list with the given file name, else the hero's first
        /// list, else a new list carrying only the given name and file name.
        /// </summary>
        private BravoNor.Engine.Data.CustomDeckList GetDeckListForHeroAndDeckId(string heroId, string deckName, string deckFileName) {
            var deckLists = CustomDeckListProvider.GetDeckListsForHero(heroId);

            var defaultDeck = deckLists.Count > 0 ? deckLists[0] : new BravoNor.Engine.Data.CustomDeckList {
                DeckName = deckName,
                DeckFileName = deckFileName
            };

            return deckLists.Find(l => l.DeckFileName == deckFileName) ?? defaultDeck;
        }
        #endregion

        #region New Cards

        /// <summary>
        /// Returns true at the first inventory card that fits this hero and is missing from either
        /// the seen cards or the seen copies; every id passed here must be in HeroConfigCache.
        /// </summary>
        private bool HasNewCardsForHero(string heroName)
        {
            var inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            var seenCards = LocalDataProvider.GetLocalData().SeenCards;
            var seenCardCopies = LocalDataProvider.GetLocalData().SeenCardCopies;
            foreach (var cardAndCount in inventory.Cards)
            {
                if (!CardMatchesHero(heroName, cardAndCount.Key))
                {
                    continue;
                }
                if (!seenCards.Contains(cardAndCount.Key) || !seenCardCopies.Contains(cardAndCount.Key))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Handling deck/hero changes

        /// <summary>
        /// Translates the hero's name key and builds the default deck name from the translated
        /// name.
        /// </summary>
        private string LocalizedDefaultDeckName(string heroId) {
            return HeroTextConstants.GetDefaultDeckName(LocalizationMapper.TranslateString(HeroTextConstants.GetNameLocKey(heroId)));
        }

        /// <summary>
        /// Looks up the hero's deck list under the default file name, falling back as
        /// GetDeckListForHeroAndDeckId does.
        /// </summary>
        private BravoNor.Engine.Data.CustomDeckList GetDefaultDeck(string heroId) {
            var defaultDeckName = LocalizedDefaultDeckName(heroId);
            var defaultDeckFileName = HeroTextConstants.GetDefaultDeckFileName(heroId);
            return GetDeckListForHeroAndDeckId(heroId, defaultDeckName, defaultDeckFileName);
        }

        /// <summary>
        /// Rebuilds a hero's default deck when it has no cards, or when the view's auto-build flag
        /// is set and the hero has new cards.
        /// </summary>
        private void BuildDefaultDecks(IEnumerable<string> unlockedHeroList)
        {
            foreach (var heroId in unlockedHeroList)
            {
                // Resets the cached DeckData so a stale deck is not kept for this hero;
                // ShowDeckForHero fills it again.
                SelectedDecks[heroId] = null;

                var deckFileName = HeroTextConstants.GetDefaultDeckFileName(heroId);
                var themeName = string.Empty;
                var defaultDeck = GetDefaultDeck(heroId);

                var hasDefaultDeck = defaultDeck != null && defaultDeck.Cards.Count > 0;
                var shouldBuildDeck = !hasDefaultDeck || (View.AutoBuildDecksWithNewCardsOnEnter && HasNewCardsForHero(heroId));

                if (!shouldBuildDeck)
                {
                    continue;
                }

                // The theme of the found deck list is carried into the rebuild, and the default
                // deck file is cleared and persisted before building.
                if (defaultDeck != null)
                {
                    themeName = defaultDeck.ThemeName;
                    CustomDeckListProvider.ClearDeckAndPersist(deckFileName);
                }

                TryBuildDeckForHero(heroId, themeName, deckFileName);
            }
        }

        /// <summary>
        /// The requested deck id is only logged; the built deck is always persisted under the
        /// default deck file name of the hero the builder returns.
        /// </summary>
        void TryBuildDeckForHero(string heroId, string themeName, string requestedDeckId) 
        {
            ChannelLogger.LogDebug("PERSISTENCE", string.Format("Asked to build deck for hero:{0} with themeName:{1} and deckId:{2}", heroId, themeName, requestedDeckId));

            // Stamping the refresh before building hides the refresh hint and clears any pending
            // suggestion for this hero.
            RememberThatWeRefreshedADeck(heroId);

            var builderResults = AutoDeckBuilder.BuildDeckForHero(heroId, themeName, null);
            var defaultDeckName = LocalizedDefaultDeckName(builderResults.HeroId);
            var deckFileName = HeroTextConstants.GetDefaultDeckFileName(builderResults.HeroId);

            // Name and file name come from the builder's returned hero id rather than the heroId
            // argument.
            CustomDeckListProvider.PersistDeck(builderResults.HeroId, builderResults.DeckData, defaultDeckName, deckFileName, builderResults.Theme);
        }

        /// <summary>
        /// Collects each card id once, main deck ids first and then superpower pool ids, and builds
        /// one view config per id.
        /// </summary>
        private void CreateCardViews(DeckData deckData)
        {
            var cardIdList = new List<int>();
            AddUniqueCardsToList(cardIdList, deckData.MainDeckCardIds);
            AddUniqueCardsToList(cardIdList, deckData.SuperpowerPoolCardIds);

            var localData = LocalDataProvider.GetLocalData();

            var configList = new List<HeroSelectScreenCardViewConfig>(cardIdList.Count);
            foreach (int cardId in cardIdList)
            {
                configList.Add(new HeroSelectScreenCardViewConfig {
                    CardId = cardId,
                    CardData = CardDataProvider.GetCardData(cardId),
                    Count = Math.Max(
                        deckData.MainDeckCardIds.FindAll(id => id == cardId).Count,
                        deckData.SuperpowerPoolCardIds.FindAll(id => id == cardId).Count),
                    NeedNewMarker = !localData.SeenCards.Contains(cardId),
                    HasNewCopy = !localData.SeenCardCopies.Contains(cardId)
                });
            }

            // Show loading spinner until all card views are loaded
            View.TeamLoadingSpinner.Show();
            // The spinner shown above stays visible until the factory calls
            // HandleAllCardViewsLoaded with all created views.
            HeroSelectScreenCardViewFactory.CreateCardViews(configList, HandleAllCardViewsLoaded);
        }

        /// <summary>
        /// Sorts the loaded views with the hero-aware sorter and attaches them; the hero is read
        /// from GameConfig when the callback runs.
        /// </summary>
        private void HandleAllCardViewsLoaded(Dictionary<int, CardView> cardViews)
        {
            View.TeamLoadingSpinner.Hide();
            var selectedHero = GetCurrentHero();
            var heroConfig = HeroConfigCache[selectedHero];
            var sorter = new HeroSelectScreenDeckSorter {
                CardDataProvider = CardDataProvider,
                SelectedHeroConfig = heroConfig,
                LocalData = LocalDataProvider.GetLocalData()
            };
            // Sorting the dictionary keys guarantees each sorted id has a view in cardViews.
            var sortedCardIds = new List<int>(cardViews.Keys);
            sortedCardIds.Sort(sorter);

            AttachCardViewsToView(heroConfig, sortedCardIds, cardViews);
        }
        
        /// <summary>
        /// Appends ids not already present, keeping first-seen order; the Contains scan makes this
        /// quadratic in list size.
        /// </summary>
        private void AddUniqueCardsToList(ICollection<int> listToFill, IEnumerable<int> sourceList)
        {
            foreach (var cardId in sourceList)
            {
                if (listToFill.Contains(cardId))
                {
                    continue;
                }

                listToFill.Add(cardId);
            }
        }
        #endregion
        
        #region Validity checks

        /// <summary>
        /// Null or empty ids are never unlocked; otherwise membership in UnlockedHeroes decides.
        /// </summary>
        private bool HeroUnlocked(string heroId)
        {
            return !string.IsNullOrEmpty(heroId) && UnlockedHeroes.Contains(heroId);
        }

        private bool SelectionPlayable(string selectedHero)
        {
            var heroUnlocked = HeroUnlocked(selectedHero);
            var deck = SelectedDecks[selectedHero];
            var mainDeckFull = true;
            var superPowerPoolFull = true;
            if (ProgressionUtility.IsTeamBuildingUnlocked())
            {
                mainDeckFull = deck.MainDeckCardIds.Count >= 36;
                mainDeckFull = mainDeckFull || !(AvailableInvetoryForDeck(selectedHero) > 0);
                superPowerPoolFull = deck.SuperpowerPoolCardIds.Count == 4;
            }

            return heroUnlocked && mainDeckFull && superPowerPoolFull;
        }

        private int AvailableInvetoryForDeck(string selectedHero)
        {
            var deck = SelectedDecks[selectedHero];
            var inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            var totalRemainingInventory = 0;

            foreach (var cardAndCount in inventory.Cards)
            {
                var cardId = cardAndCount.Key;
                var cardData = CardDataProvider.GetCardData(cardId);
                if ( !CardMatchesHero(selectedHero, cardId) || cardData.IsPower)
                {
                    continue;
                }
                var countInDeck = deck.MainDeckCardIds.FindAll(id => id == cardId).Count;
                var countInInventory = cardAndCount.Value;
                var remainingInventoryForCard = countInInventory - countInDeck;

                totalRemainingInventory += remainingInventoryForCard;
            }
            return totalRemainingInventory;
        }

        /// <summary>
        /// A card fits when its faction equals the hero's and its color is None or one of the
        /// hero's color flags.
        /// </summary>
        private bool CardMatchesHero(string heroId, int cardId)
        {
            var heroConfig = HeroConfigCache[heroId];
            var cardData = CardDataProvider.GetCardData(cardId);
            var factionFits = cardData.Faction == heroConfig.Faction;
            var colorFits = cardData.Color == CardColor.None || CardColorUtils.HasFlag(heroConfig.Colors, cardData.Color);
            return factionFits && colorFits;
        }
        #endregion

        /// <summary>
        /// Marks heroes as seen, then dispatches the finalize deck signal.
        /// </summary>
        private void FinalizeSelection()
        {
            MarkUnlockedHeroesAsSeen();
            FinalizeDeckSignal.Dispatch();
        }

        /// <summary>
        /// Adds every unlocked hero to the seen set, so the next ordering lists them after
        /// still-unseen unlocked heroes; this method does not persist local data itself.
        /// </summary>
        private void MarkUnlockedHeroesAsSeen()
        {
            var localData = LocalDataProvider.GetLocalData();
            foreach (var heroId in UnlockedHeroes)
            {
                localData.SeenHeroes.Add(heroId);
            }
        }
    }
}
