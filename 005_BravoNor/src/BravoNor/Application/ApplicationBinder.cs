using BravoNor.Audio;
using BravoNor.ComingSoonScreen;
using BravoNor.Common;
using BravoNor.Common.AssetBundles;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.HeadQuarters;
using BravoNor.Multiplayer.Networking;
using BravoNor.Social;
using BravoNor.SplashScreen;
using BravoNor.Store;
using BravoNor.UI;
using BravoNor.Utilities;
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
		protected override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<ChannelLogger>().To<UnityChannelLogger>().ToSingleton().CrossContext();
			injectionBinder.Bind<AsyncScheduler>().ToSingleton().CrossContext();
			injectionBinder.Bind<WaitForSecondsFactory>().ToSingleton().CrossContext();
			injectionBinder.Bind<NimbleNetwork>().To<NimbleNetworkWrapper>().ToSingleton().CrossContext();
			injectionBinder.Bind<WifiEventSubject>().ToSingleton().CrossContext();
			injectionBinder.Bind<FileSystem>().ToSingleton().CrossContext();
			injectionBinder.Bind<FilePaths>().ToSingleton().CrossContext();
			injectionBinder.Bind<DeviceSupporter>().To<AllDeviceSupporter>().ToSingleton();
			injectionBinder.Bind<ShowDeviceNotSupportedMessageSignal>().ToSingleton();

			injectionBinder.Bind<ScreenLoader>().To<UnityScreenLoader>().ToSingleton();
			injectionBinder.Bind<ScreenTransitionFactory>().ToSingleton();
			injectionBinder.Bind<ScreenTransitionQueue>().ToSingleton();
			injectionBinder.Bind<ScreenLoadingStrategyFactory>().ToSingleton();
			injectionBinder.Bind<ScreenTransitionFinishedSignal>().ToSingleton();
			injectionBinder.Bind<ResourceInstantiator>().ToSingleton();
			injectionBinder.Bind<GameObjectInstantiator>().To<SimpleUnityGameObjectInstantiator>().ToSingleton();
			injectionBinder.Bind<PrefabListLoadableScreen>().To<PrefabListLoadableScreen>();
			injectionBinder.Bind<PrefabListLoadableScreenWithContext>().To<PrefabListLoadableScreenWithContext>();
			injectionBinder.Bind<GenericMessageBoxLoadableScreen>().To<GenericMessageBoxLoadableScreen>();

			injectionBinder.Bind<TopHudProvider>().ToSingleton();
			injectionBinder.Bind<TopHudConfigStack>().ToSingleton();
			injectionBinder.Bind<ApplyTopHudConfigSignal>().ToSingleton();
			injectionBinder.Bind<OverrideTopHudConfigSignal>().ToSingleton();
			injectionBinder.Bind<RemoveOverrideTopHudConfigSignal>().ToSingleton();
			injectionBinder.Bind<EnableBottomHudSignal>().ToSingleton();
			injectionBinder.Bind<AddScreenToLayerSignal>().ToSingleton();
			injectionBinder.Bind<ConfigureTeamTooSmallPopupSignal>().ToSingleton();
			injectionBinder.Bind<AutoGUISoundEventGenerator>().ToSingleton();
			injectionBinder.Bind<ShowWhateverIsAfterTheSplashScreenSignal>().ToSingleton();
			injectionBinder.Bind<ShowZombieHeadQuartersSignal>().ToSingleton();
			injectionBinder.Bind<ZombieHqUnlockNarrativeDoneSignal>().ToSingleton();

			injectionBinder.Bind<LocaleProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalizedFontProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<CsvUtilFactory>().ToSingleton().CrossContext();
			injectionBinder.Bind<StringLoader>().To<TextAssetStringLoader>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalizationMapper>().ToSingleton().CrossContext();
		}

		protected override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<AppStartSignal>()
				.To<InitializeUIBehaviorProgressTrackerCommand>()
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

			commandBinder.Bind<AssetBundleDownloadCompleteSignal>()
				.To<LoadMenuSoundBankCommand>()
				.To<EnableBottomHudCommand>()
				.InSequence();

			commandBinder.Bind<PopScreensSignal>().To<PopScreensCommand>();
			commandBinder.Bind<PopToScreenSignal>().To<PopToScreenCommand>();
			commandBinder.Bind<ShowGenericMessageBoxSignal>().To<ShowGenericMessageBoxCommand>();
			commandBinder.Bind<ShowComingSoonScreenSignal>().To<ShowComingSoonScreenCommand>();
			commandBinder.Bind<ShowContentLockedSignal>().To<ShowContentLockedCommand>();
			commandBinder.Bind<CloseContentLockedSignal>().To<CloseContentLockedCommand>();
			commandBinder.Bind<ShowTeamTooSmallSignal>().To<ShowTeamTooSmallCommand>();
			commandBinder.Bind<BackOutOfHeadQuartersSignal>().To<BackOutOfHeadQuartersCommand>();
			commandBinder.Bind<PushTopHudConfigSignal>().To<PushTopHudConfigCommand>();
			commandBinder.Bind<PopTopHudConfigSignal>().To<PopTopHudConfigCommand>();
		}

		protected override void BindMediators(IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<InitScreenView>().To<InitScreenViewMediator>();
			mediationBinder.Bind<LocalizedTextSetter>().To<LocalizedTextSetterMediator>();
			mediationBinder.Bind<LayersView>().To<LayersViewMediator>();
			mediationBinder.Bind<BottomHudView>().To<BottomHudViewMediator>();
			mediationBinder.Bind<TeamTooSmallPopupView>().To<TeamTooSmallPopupViewMediator>();
			mediationBinder.Bind<ZombieHeadquartersNarrativeScreenView>().To<ZombieHeadquartersNarrativeScreenViewMediator>();
			mediationBinder.Bind<PrologueNarrativeView>().To<PrologueNarrativeViewMediator>();
		}
	}
}
