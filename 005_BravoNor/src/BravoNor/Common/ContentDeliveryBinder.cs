/*
 * Registers the content-delivery services, signals and command chains with the StrangeIoC
 * injection and command binders. BindInjections picks implementations from DefineReader flags.
 * With bundled assets on, it binds a full asset-bundle stack: URI creator, loaders, cache, heap,
 * path provider, download manager, tracker and manifest version. With bundled assets off,
 * ResourceLoader falls back to UnityResourceLoader. The download signals and a download
 * configuration provider are bound in both cases, and every binding is a cross-context singleton,
 * so all contexts share one instance. BindCommands wires the manifest retry, bundle retry and
 * manifest-complete signals to ordered command sequences.
 */
using BravoNor.Application;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using BravoNor.Common.AssetBundles;
using BravoNor.Game;
using BravoNor.CopernicusEvents;

namespace BravoNor.Common
{
    public class ContentDeliveryBinder : MvcsContextBinder
    {
        public ContentDeliveryBinder()
        {
        }

        /// <summary>
        /// Returns a new binder on every call; nothing is cached.
        /// </summary>
        public static ContentDeliveryBinder GetInstance()
        {
            return new ContentDeliveryBinder();
        }

        protected override void BindInjections(IInjectionBinder injectionBinder)
        {
            // All branches below are decided by this one reader's flags, read once at binding
            // time.
            var defineReader = DefineReader.GetInstance();

            if (defineReader.IsBundledAssetsEnabled())
            {
                // Only the local-downloads flag selects the local HTTP URI creator; when it is
                // off, the Gats creator is bound whether or not the remote flag is set.
                if (defineReader.IsLocalAssetBundleDownloadsEnabled()) {
                    injectionBinder.Bind<AssetBundleUriCreatorInterface>().To<LocalHttpAssetBundleUriCreator>().ToSingleton().CrossContext();
                } else if(defineReader.IsRemoteAssetBundleDownloadsEnabled()) {
                    injectionBinder.Bind<AssetBundleUriCreatorInterface>().To<GatsHttpAssetBundleUriCreator>().ToSingleton().CrossContext();
                }
                else {
                    injectionBinder.Bind<AssetBundleUriCreatorInterface>().To<GatsHttpAssetBundleUriCreator>().ToSingleton().CrossContext();
                }

                // In bundled mode ResourceLoader resolves to IdInterpreterLoader, while
                // UnityResourceLoader is still bound under its own type so it can be injected
                // directly.
                injectionBinder.Bind<ResourceLoader>().To<IdInterpreterLoader>().ToSingleton().CrossContext();
                injectionBinder.Bind<AssetBundleManager>().ToSingleton().CrossContext();
                injectionBinder.Bind<UnityResourceLoader>().ToSingleton().CrossContext();
                injectionBinder.Bind<LoadedAssetBundleDirectoryInterface>().To<LoadedAssetBundleDirectory>().ToSingleton().CrossContext();
          
                injectionBinder.Bind<AssetBundleCacheInterface>().To<UnityAssetBundleCache>().ToSingleton().CrossContext();
        
                injectionBinder.Bind<AssetBundleHeap>().ToSingleton().CrossContext();
                injectionBinder.Bind<AssetPathProviderInterface>().To<AssetBundlePathProvider>().ToSingleton().CrossContext();
                injectionBinder.Bind<AssetBundleDownloadManagerInterface>().To<AssetBundleDownloadManager>().ToSingleton().CrossContext();
                injectionBinder.Bind<AssetBundleLoaderTrackerInterface>().To<AssetBundleLoaderTracker>().ToSingleton().CrossContext();
                injectionBinder.Bind<ManifestVersion>().To<ManifestVersion>().ToSingleton().CrossContext();
            }
            else
            {
                // None of the bundle services above are bound in this mode, and ResourceLoader
                // resolves straight to UnityResourceLoader.
                injectionBinder.Bind<ResourceLoader>().To<UnityResourceLoader>().ToSingleton().CrossContext();
            }
            // The signals are bound in both modes, so dispatchers and listeners can inject them
            // whatever the asset setup.
            injectionBinder.Bind<RegisterAssetBundlePrecacherSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<ManifestDownloadErrorSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ManifestDownloadCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleManifestDownloadStartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleManifestDownloadFailedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleDownloadFailedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleDownloadBeginSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleDownloadCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleDownloadDebugInfoSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SignalMemorial>().ToSingleton().CrossContext();
            injectionBinder.Bind<AllAssetBundleDownloadsFinishedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<StreamingAssetsUriCreator>().To<StreamingAssetsUriCreator>().ToSingleton().CrossContext();
            // This uses the same flag pairing as the URI creator: the local configuration provider
            // needs both bundled assets and local downloads, and every other combination gets the
            // Gats provider.
            if (defineReader.IsBundledAssetsEnabled() && defineReader.IsLocalAssetBundleDownloadsEnabled())
            {
                injectionBinder.Bind<AssetBundleDownloadManagerConfigurationProviderInterface>().To<LocalAssetBundleDownloadConfigurationProvider>().ToSingleton().CrossContext();
            }
            else
            {
                injectionBinder.Bind<AssetBundleDownloadManagerConfigurationProviderInterface>().To<GatsAssetBundleDownloadManagerConfigurationProvider>().ToSingleton().CrossContext();
            }
        }

        protected override void BindCommands(ICommandBinder commandBinder)
        {
			// InSequence runs the commands in the listed order, each starting after the previous
			// one finishes: fetch the manifest version, load the bundles manifest, then download
			// the asset paths manifest.
			commandBinder.Bind<RetryManifestDownloadSignal>()
				.To<DownloadAssetBundleManifestVersionCommand>()
				.To<LoadAssetBundlesManifestCommand>()
				.To<DownloadAssetPathsManifestCommand>()
			  .InSequence();

            // A bundle retry reruns only the server download and then dispatches completion; it
            // does not repeat the streaming-assets step.
            commandBinder.Bind<RetryAssetBundleDownloadSignal>()
                .To<DownloadAndCacheAllAssetBundlesFromServerCommand>()
                .To<DispatchAssetBundleDownloadCompleteSignalCommand>()
              .InSequence();

            // Once the manifests are in, bundles are first taken from streaming assets, then from
            // the server, and the completion signal is dispatched last.
            commandBinder.Bind<ManifestDownloadCompleteSignal>()
                .To<DownloadAndCacheAllAssetBundlesFromStreamingAssetsCommand>()
                .To<DownloadAndCacheAllAssetBundlesFromServerCommand>()
                .To<DispatchAssetBundleDownloadCompleteSignalCommand>()
              .InSequence();
        }
    }
}
