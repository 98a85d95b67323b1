/*
 * Registers the app context's bindings in three passes: injections, signal-to-command chains and
 * view-to-mediator pairs. Bindings marked CrossContext are also seen by child contexts, such as a
 * battle's, and share one instance with them; the rest stay in this context. Start-up is one
 * ordered chain on AppStartSignal, and a second chain runs on AssetBundleDownloadCompleteSignal.
 * Most signals are bound as singletons so that whoever dispatches one and whoever listens to it
 * hold the same instance.
 */
using BravoNor.Audio;
using BravoNor.CardInspection;
using BravoNor.Cheats;
using BravoNor.CollectionScreen;
using BravoNor.ComingSoonScreen;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Crafting;
using BravoNor.Decks;
using BravoNor.Draper;
using BravoNor.CustomDeckList;
using BravoNor.DeckEditor;
using BravoNor.DeckEditor.Selector;
using BravoNor.Common.AssetBundles;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.HeadQuarters;
using BravoNor.HeroReward;
using BravoNor.GameOver;
using BravoNor.HeroSelect;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LandingScreen;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.PackOpening;
using BravoNor.Progression;
using BravoNor.PVP;
using BravoNor.Quests;
using BravoNor.Social;
using BravoNor.SplashScreen;
using BravoNor.Store;
using BravoNor.Supersonic;
using BravoNor.Tutorial;
using BravoNor.UI;
using BravoNor.Utilities;
using EngineLib;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.Application
{
	/// <summary>
	/// The app's own share of the bindings: the logger, the screen loader and its machinery, the
	/// HUD, the popups, localization, the views' mediators, and the start flow: the device support
	/// check, the init screen, the top HUD and the manifest downloads, then, once every bundle is
	/// cached, the menu sound bank and the bottom HUD.
	/// </summary>
	public class ApplicationBinder : MvcsContextBinder
	{
		/// <summary>
		/// ToSingleton keeps one instance per binding, built on first use; a binding without it
		/// builds a fresh instance for every injection, as with the loadable screens, controllers
		/// and data providers bound to themselves below.
		/// </summary>
		protected override void BindInjections(IInjectionBinder injectionBinder)
		{
			// Shared across contexts, so a battle's context logs through this same
			// UnityChannelLogger instance.
			injectionBinder.Bind<ChannelLogger>().To<UnityChannelLogger>().ToSingleton().CrossContext();
			injectionBinder.Bind<AsyncScheduler>().ToSingleton().CrossContext();
			injectionBinder.Bind<WaitForSecondsFactory>().ToSingleton().CrossContext();
			// NimbleNetwork resolves to the NimbleNetworkWrapper implementation, one instance
			// shared across contexts.
			injectionBinder.Bind<NimbleNetwork>().To<NimbleNetworkWrapper>().ToSingleton().CrossContext();
			injectionBinder.Bind<WifiEventSubject>().ToSingleton().CrossContext();
			injectionBinder.Bind<FileSystem>().ToSingleton().CrossContext();
			injectionBinder.Bind<FilePaths>().ToSingleton().CrossContext();
			// Bound in this context only, without CrossContext, so child contexts do not see this
			// DeviceSupporter.
			injectionBinder.Bind<DeviceSupporter>().To<AllDeviceSupporter>().ToSingleton();
			injectionBinder.Bind<ShowDeviceNotSupportedMessageSignal>().ToSingleton();

			// The loader, transition factory, queue and strategy factory are singletons, so every
			// class that injects them shares one transition queue.
			injectionBinder.Bind<ScreenLoader>().To<UnityScreenLoader>().ToSingleton();
			injectionBinder.Bind<ScreenTransitionFactory>().ToSingleton();
			injectionBinder.Bind<ScreenTransitionQueue>().ToSingleton();
			injectionBinder.Bind<ScreenLoadingStrategyFactory>().ToSingleton();
			injectionBinder.Bind<ScreenTransitionFinishedSignal>().ToSingleton();
			injectionBinder.Bind<ResourceInstantiator>().ToSingleton();
			injectionBinder.Bind<GameObjectInstantiator>().To<SimpleUnityGameObjectInstantiator>().ToSingleton();
			// Loadable screens are bound to themselves with no ToSingleton, so each injection
			// builds a new screen object with its own state.
			injectionBinder.Bind<PrefabListLoadableScreen>().To<PrefabListLoadableScreen>();
			injectionBinder.Bind<PrefabListLoadableScreenWithContext>().To<PrefabListLoadableScreenWithContext>();
			injectionBinder.Bind<GenericMessageBoxLoadableScreen>().To<GenericMessageBoxLoadableScreen>();

			// The top HUD provider, its config stack and the signals around them are single shared
			// instances.
			injectionBinder.Bind<TopHudProvider>().ToSingleton();
			injectionBinder.Bind<TopHudConfigStack>().ToSingleton();
			injectionBinder.Bind<ApplyTopHudConfigSignal>().ToSingleton();
			injectionBinder.Bind<OverrideTopHudConfigSignal>().ToSingleton();
			injectionBinder.Bind<RemoveOverrideTopHudConfigSignal>().ToSingleton();
			injectionBinder.Bind<EnableBottomHudSignal>().ToSingleton();
			injectionBinder.Bind<SilverCardsInfoProvider>().ToSingleton();
			injectionBinder.Bind<DisableChatIconSignal>().ToSingleton();
			injectionBinder.Bind<AddScreenToLayerSignal>().ToSingleton();
			injectionBinder.Bind<ConfigureTeamTooSmallPopupSignal>().ToSingleton();
			injectionBinder.Bind<AutoGUISoundEventGenerator>().ToSingleton();
			injectionBinder.Bind<ShowWhateverIsAfterTheSplashScreenSignal>().ToSingleton();
			injectionBinder.Bind<ShowZombieHeadQuartersSignal>().ToSingleton();
			injectionBinder.Bind<ZombieHqUnlockNarrativeDoneSignal>().ToSingleton();

			// Localization is CrossContext, so screens in child contexts read the same locale,
			// fonts and string mapping as this one.
			injectionBinder.Bind<LocaleProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalizedFontProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<CsvUtilFactory>().ToSingleton().CrossContext();
			// Strings load through the text-asset loader and are read by the asset-bundle reader,
			// both shared across contexts.
			injectionBinder.Bind<StringLoader>().To<TextAssetStringLoader>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalizationMapper>().ToSingleton().CrossContext();

			// The player's cards, heroes and decks, hero select, the team builder and the collection.
			injectionBinder.Bind<DeckDataService>().To<LocalResourceGameDataProvider>().ToSingleton().ToName("FileLoaderServiceForScriptRefillDeckDataService");
			// One binding answers three interfaces, so CardDataProvider, HeroDataService and
			// DeckDataService all resolve to the same LocalResourceGameDataProvider singleton.
			injectionBinder.Bind<CardDataProvider>().Bind<HeroDataService>().Bind<DeckDataService>().To<LocalResourceGameDataProvider>().ToSingleton();
			injectionBinder.Bind<PlayerInventoryHolder>().ToSingleton();
			injectionBinder.Bind<NewCardDataProvider>().To<LocalNewCardDataProvider>().ToSingleton();
			injectionBinder.Bind<LocalDataProvider>().ToSingleton();
			injectionBinder.Bind<UserService>().ToSingleton();
			injectionBinder.Bind<ThrottleLookup>().ToSingleton();
			injectionBinder.Bind<ProgressionUtility>().ToSingleton();
			injectionBinder.Bind<CustomDeckListProvider>().To<CustomDeckListProviderImpl>().ToSingleton();
			injectionBinder.Bind<CustomDeckListConverter>().ToSingleton();
			injectionBinder.Bind<LocalCustomDeckListPersister>().ToSingleton();
			injectionBinder.Bind<CustomDeckValidator>().ToSingleton();
			injectionBinder.Bind<AutoDeckBuilder>().ToSingleton();
			injectionBinder.Bind<UnlockedHeroesSelector>().ToSingleton();
			injectionBinder.Bind<UnlockedStarterCardFinder>().ToSingleton();
			injectionBinder.Bind<PvpSelectionInitializer>().ToSingleton();
			// The battle's context reads the game's setup too.
			injectionBinder.Bind<GameConfig>().ToSingleton().CrossContext();
			// Hero select is reached from the landing screen's Play, which sets up a PvP match.
			injectionBinder.Bind<MatchType>().ToValue(MatchType.Pvp);
			// There is no campaign in this build, so no campaign node's config to grab.
			injectionBinder.Bind<CurrentNodeConfigGrabber>().ToValue(null);
			// Bound to itself without ToSingleton: each class that injects a decider gets its own.
			injectionBinder.Bind<ConfigDataProviderDecider>().To<ConfigDataProviderDecider>();
			injectionBinder.Bind<GameTypeSignalDecider>().ToSingleton();
			injectionBinder.Bind<CardViewFactory>().ToSingleton();
			injectionBinder.Bind<CardInHandSpriteLoaderInterface>().To<LocalResourceCardInHandSpriteLoader>().ToSingleton();
			injectionBinder.Bind<CardAvatarViewCreatorInterface>().To<LocalResourceCardAvatarViewCreator>().ToSingleton();
			injectionBinder.Bind<CardFrameViewCreatorInterface>().To<LocalResourceCardFrameViewCreator>().ToSingleton();
			injectionBinder.Bind<HeroViewFromGuidFactory>().ToSingleton();
			injectionBinder.Bind<HeroSelectScreenCardViewFactory>().ToSingleton();
			// Like the other loadable screens, the overlay and yes/no box get a new instance per
			// injection.
			injectionBinder.Bind<CardInspectionOverlayLoadableScreen>().To<CardInspectionOverlayLoadableScreen>();
			injectionBinder.Bind<GenericYesNoMessageBoxLoadableScreen>().To<GenericYesNoMessageBoxLoadableScreen>();
			injectionBinder.Bind<HeroSelectScreenVisibleSignal>().ToSingleton();
			injectionBinder.Bind<TeamBuilderVisibleSignal>().ToSingleton();
			injectionBinder.Bind<SelectAndEditDeckSignal>().ToSingleton();
			injectionBinder.Bind<CustomDeckDeletedSignal>().ToSingleton();
			injectionBinder.Bind<FinalizeDeckSignal>().ToSingleton();
			injectionBinder.Bind<TutorialOverlayedSignal>().ToSingleton();
			injectionBinder.Bind<AutoBuildDeckQuestSignal>().ToSingleton();
			injectionBinder.Bind<SaveTeamQuestSignal>().ToSingleton();
			injectionBinder.Bind<DeckEditorLoadableScreen>().To<DeckEditorLoadableScreen>();
			// Screen controllers are not singletons; every injection builds a fresh controller.
			injectionBinder.Bind<CollectionScreenController>().To<CollectionScreenController>();
			// The card-screen deck editor (a DeckEditorConfig names its controller), opened from the
			// collection's deck selector; hero select's decks are edited in the team builder.
			injectionBinder.Bind<DeckEditorController>().To<DeckEditorController>();
			injectionBinder.Bind<PlayerDeckDeckEditorDataProvider>().To<PlayerDeckDeckEditorDataProvider>();
			injectionBinder.Bind<DefaultDeckEditorDeckSaver>().To<DefaultDeckEditorDeckSaver>();
			injectionBinder.Bind<DeckEditorDeckValidator>().ToSingleton();
			injectionBinder.Bind<NewCardDataForDeckProvider>().ToSingleton();
			injectionBinder.Bind<ShowSuperpowerStackScreenSignal>().ToSingleton();
			// Bound as a singleton for injection and also bound to SelectDeckCommand below, so the
			// instance a view dispatches is the one that runs the command.
			injectionBinder.Bind<DeckSelectedSignal>().ToSingleton();
			injectionBinder.Bind<CollectionScreenDataProvider>().To<CollectionScreenDataProvider>();
			injectionBinder.Bind<ExcessCardsDataProvider>().To<ExcessCardsDataProviderImpl>().ToSingleton();
			injectionBinder.Bind<DeckEditorDeckValidator>().ToSingleton();
			injectionBinder.Bind<SellAllCardsSucceededSignal>().ToSingleton();
			// The colour descriptions are not in this build: nothing runs on this yet.
			injectionBinder.Bind<ShowCardColorDescriptionSignal>().ToSingleton();
			injectionBinder.Bind<LockedItemSignal>().ToSingleton();

			// The store (packs opened, pack preview), recycling extra cards, ads and purchases.
			injectionBinder.Bind<PackDataModel>().ToSingleton();
			// A different interface from CardDataProvider above, answered by
			// HeroesEditorCardDataProvider rather than the local resource provider.
			injectionBinder.Bind<ICardDataProvider>().To<HeroesEditorCardDataProvider>().ToSingleton();
			injectionBinder.Bind<PackPreviewPresentationGenerator>().To<PackPreviewPresentationGenerator>();
			injectionBinder.Bind<PackPreviewScreenController>().To<PackPreviewScreenController>();
			injectionBinder.Bind<CardScreenCardCountHolder>().To<CardScreenCardCountHolder>();
			injectionBinder.Bind<PackOpeningFatStacksPresentationController>().To<PackOpeningFatStacksPresentationController>();
			injectionBinder.Bind<PackOpeningSummaryScreenController>().To<PackOpeningSummaryScreenController>();
			// Bound by its interface as a singleton, so every injection in this context shares one
			// SoundManager.
			injectionBinder.Bind<SoundManagerInterface>().To<SoundManager>().ToSingleton();
			injectionBinder.Bind<HeroPurchasedNarrativeScreenManager>().ToSingleton();
			injectionBinder.Bind<GameOverFlowCoordinator>().ToSingleton();
			injectionBinder.Bind<SendCopernicusGameCurrencyEventSignal>().ToSingleton();
			injectionBinder.Bind<AddUnownedInitialCardsForHeroSignal>().ToSingleton();
			injectionBinder.Bind<EnsureDeckExistsForHeroSignal>().ToSingleton();
			injectionBinder.Bind<ServerEnvironment>().ToSingleton();
			// ISyncCoordinator resolves to one PlayerDataSyncCoordinator shared by every injection
			// in this context.
			injectionBinder.Bind<ISyncCoordinator>().To<PlayerDataSyncCoordinator>().ToSingleton();
			injectionBinder.Bind<ShowForegroundNetworkRequestSpinnerSignal>().ToSingleton();
			injectionBinder.Bind<HideForegroundNetworkRequestSpinnerSignal>().ToSingleton();
			injectionBinder.Bind<FakeAdScreenClosedSignal>().ToSingleton();

			// Cheats (the automation's and the debug menu's) and resetting the player.
			injectionBinder.Bind<CheatsConfig>().ToSingleton();
			// A game's release of cards reads it.
			injectionBinder.Bind<DebugConfig>().ToSingleton().CrossContext();
			injectionBinder.Bind<ProgressionDataService>().ToSingleton();
			injectionBinder.Bind<PvEProgressTracker>().ToSingleton();
			injectionBinder.Bind<SetQuestLinearProgressionSignal>().ToSingleton();
			injectionBinder.Bind<DraperAttributesBuilderInterface>().To<DraperAttributesBuilder>().ToSingleton();
			injectionBinder.Bind<PickNextCardDebugEntrySetSorter>().ToSingleton();
			// Read from a battle's context (the automation's lane info), made for its game's model.
			injectionBinder.Bind<CardTypeUtils>().To<CardTypeUtils>().CrossContext();
			injectionBinder.Bind<UnityEditorIdentityGenerator>().ToSingleton();
			injectionBinder.Bind<PlayerPrefsProvider>().ToSingleton();
			injectionBinder.Bind<LogLevelChanger>().ToSingleton();
		}

		/// <summary>
		/// Only the AppStartSignal chain is marked Once; every other binding here runs again on
		/// each dispatch of its signal.
		/// </summary>
		protected override void BindCommands(ICommandBinder commandBinder)
		{
			// InSequence runs these in the listed order, each starting only after the one before
			// has finished or released its retain, and a command that fails stops the rest. Once
			// removes the binding after its first run, so a second AppStartSignal does nothing.
			// The device check therefore comes before any screen, and the top HUD exists before
			// the manifest downloads begin.
			commandBinder.Bind<AppStartSignal>()
				.To<InitializeUIBehaviorProgressTrackerCommand>()
				.To<StartCopernicusSessionCommand>()
				.To<DeviceSupportCheckCommand>()
				.To<ShowSplashScreenCommand>()
				.To<ShowInitScreenCommand>()
				.To<CreateTopHudCommand>()
				.To<DownloadAssetBundleManifestVersionCommand>()
				.To<LoadAssetBundlesManifestCommand>()
				.To<DownloadAssetPathsManifestCommand>()
				.To<StartSocialServiceCommand>()
				.InSequence()
				.Once();

			// Not marked Once, so each dispatch replays the chain: the menu sound bank is loaded
			// before the bottom HUD is enabled, and the dispatching command runs last.
			commandBinder.Bind<AssetBundleDownloadCompleteSignal>()
				.To<LoadMenuSoundBankCommand>()
				.To<EnableBottomHudCommand>()
				.To<DispatchShowWhateverIsAfterTheSplashScreenSignalCommand>()
				.InSequence();

			// Single-command bindings: each dispatch runs just that one command.
			commandBinder.Bind<PopScreensSignal>().To<PopScreensCommand>();
			commandBinder.Bind<PopToScreenSignal>().To<PopToScreenCommand>();
			commandBinder.Bind<ShowGenericMessageBoxSignal>().To<ShowGenericMessageBoxCommand>();
			commandBinder.Bind<ShowComingSoonScreenSignal>().To<ShowComingSoonScreenCommand>();
			commandBinder.Bind<ShowContentLockedSignal>().To<ShowContentLockedCommand>();
			commandBinder.Bind<CloseContentLockedSignal>().To<CloseContentLockedCommand>();
			commandBinder.Bind<ShowTeamTooSmallSignal>().To<ShowTeamTooSmallCommand>();
			commandBinder.Bind<BackOutOfHeadQuartersSignal>().To<BackOutOfHeadQuartersCommand>();
			// Pushing and popping top HUD configs run through commands, while the apply and
			// override signals above are bound only for injection.
			commandBinder.Bind<PushTopHudConfigSignal>().To<PushTopHudConfigCommand>();
			commandBinder.Bind<PopTopHudConfigSignal>().To<PopTopHudConfigCommand>();

			// This signal and ShowLandingScreenSignal both run ShowLandingScreenCommand, so either
			// one opens the same screen.
			commandBinder.Bind<ShowWhateverIsAfterTheSplashScreenSignal>().To<ShowLandingScreenCommand>();
			commandBinder.Bind<ShowLandingScreenSignal>().To<ShowLandingScreenCommand>();
			commandBinder.Bind<ShowHeroSelectSignal>().To<ShowHeroSelectScreenCommand>();
			// Tutorial cards are added first, so they are in place before the team builder shows.
			commandBinder.Bind<ShowTeamBuilderSignal>()
				.To<AddTutorialCardsForTeamBuilderCommand>()
				.To<ShowTeamBuilderCommand>()
				.InSequence();
			commandBinder.Bind<ShowDeleteTeamConfirmSignal>().To<ShowDeleteTeamConfirmationCommand>();
			commandBinder.Bind<AddCardsToLocalPlayerInventorySignal>().To<AddCardsToLocalPlayerInventoryCommand>();
			commandBinder.Bind<ShowCardInspectionOverlaySignal>().To<ShowCardInspectionOverlayCommand>();
			commandBinder.Bind<ShowGenericYesNoMessageBoxSignal>().To<ShowGenericYesNoMessageBoxCommand>();
			commandBinder.Bind<ShowCollectionScreenSignal>().To<ShowCollectionScreenCommand>();
			commandBinder.Bind<ShowDeckSelectorScreenSignal>().To<ShowDeckSelectorScreenCommand>();
			commandBinder.Bind<DeckSelectedSignal>().To<SelectDeckCommand>();

			commandBinder.Bind<ShowStoreSignal>().To<ShowStoreCommand>();
			// PackOpenedSignal runs only PackOpenedMetricsCommand in this context.
			commandBinder.Bind<PackOpenedSignal>().To<PackOpenedMetricsCommand>();
			commandBinder.Bind<ShowPackOpeningScreenSignal>().To<ShowPackOpeningScreenCommand>();
			commandBinder.Bind<PackOpeningFinishedSignal>().To<PackOpeningFinishedCommand>();
			commandBinder.Bind<ShowRecycleExtraCardsScreenSignal>().To<ShowRecycleExtraCardsScreenCommand>();
			commandBinder.Bind<ShowAdOverviewScreenSignal>().To<ShowAdOverviewScreenCommand>();
			commandBinder.Bind<ShowFakeAdScreenSignal>().To<ShowFakeAdScreenCommand>();
			commandBinder.Bind<StartPvpMatchmakingSignal>().To<StartPvpMatchmakingCommand>();
			// The game starts before gameplay tracking begins; if StartPvpGameCommand fails, the
			// tracking command never runs.
			commandBinder.Bind<PvpMatchMadeSignal>().To<StartPvpGameCommand>().To<StartCopernicusGameplayTrackingCommand>().InSequence();

			commandBinder.Bind<AddHeroesToLocalPlayerInventorySignal>().To<AddHeroesToLocalPlayerInventoryCommand>();
			// Each clearing step has its own signal, so one can run without the full player reset
			// below.
			commandBinder.Bind<ClearPlayerProgressSignal>().To<ClearPlayerProgressCommand>();
			commandBinder.Bind<ResetFunnelProgressSignal>().To<ResetFunnelProgressCommand>();
			commandBinder.Bind<ClearLocalDataSignal>().To<ClearLocalDataCommand>();
			commandBinder.Bind<ResetCurrentUserSignal>().To<ResetCurrentUserCommand>();
			// A reset clears the player's saved data (in the editor also the player prefs, under a
			// new editor identity), then the flow starts again from the landing screen.
			ICommandBinding resetPlayer = commandBinder.Bind<ResetPlayerSignal>().To<ResetPlayerCommand>().To<ResetQuestsCommand>();
			// Fully qualified because inside namespace BravoNor.Application the bare name
			// Application would resolve to that namespace, not Unity's class.
			if (UnityEngine.Application.isEditor)
			{
				resetPlayer.To<ResetPlayerFromEditorCommand>();
			}
			resetPlayer.To<ShowLandingScreenCommand>().InSequence();
		}

		protected override void BindMediators(IMediationBinder mediationBinder)
		{
			// Each pair tells the mediation binder which mediator to create and attach when a view
			// of that type registers with the context.
			mediationBinder.Bind<InitScreenView>().To<InitScreenViewMediator>();
			mediationBinder.Bind<LocalizedTextSetter>().To<LocalizedTextSetterMediator>();
			mediationBinder.Bind<LayersView>().To<LayersViewMediator>();
			mediationBinder.Bind<BottomHudView>().To<BottomHudViewMediator>();
			mediationBinder.Bind<HudView>().To<HudViewMediator>();
			mediationBinder.Bind<TeamTooSmallPopupView>().To<TeamTooSmallPopupViewMediator>();
			mediationBinder.Bind<ZombieHeadquartersNarrativeScreenView>().To<ZombieHeadquartersNarrativeScreenViewMediator>();
			mediationBinder.Bind<PrologueNarrativeView>().To<PrologueNarrativeViewMediator>();
			mediationBinder.Bind<PlantHeadquartersNarrativeScreenView>().To<PlantHeadquartersNarrativeScreenViewMediator>();
			mediationBinder.Bind<HeroSelectScreenView>().To<HeroSelectScreenViewMediator>();
			mediationBinder.Bind<DeckChoiceScreenView>().To<DeckChoiceScreenViewMediator>();
			mediationBinder.Bind<DeckSelectorScreenView>().To<DeckSelectorScreenMediator>();
			mediationBinder.Bind<DeleteTeamConfirmScreenView>().To<DeleteTeamConfirmScreenViewMediator>();
			mediationBinder.Bind<TeamBuilderScreenView>().To<TeamBuilderScreenViewMediator>();
			mediationBinder.Bind<CardBookView>().To<CardBookViewMediator>();
			mediationBinder.Bind<PackOpeningFatStacksScreenView>().To<PackOpeningFatStacksScreenMediator>();
			mediationBinder.Bind<PackPreviewScreen>().To<PackPreviewScreenMediator>();
			mediationBinder.Bind<RecycleExtraCardsScreenView>().To<RecycleExtraCardsScreenMediator>();
			mediationBinder.Bind<AdOverviewScreenView>().To<AdOverviewScreenMediator>();
			mediationBinder.Bind<FakeAdScreenView>().To<FakeAdScreenMediator>();
		}
	}
}
