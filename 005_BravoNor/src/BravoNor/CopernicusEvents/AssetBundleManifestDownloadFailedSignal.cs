/*
 * Signal for a failed manifest download; it reuses the bundle download failure context as its
 * payload.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    public class AssetBundleManifestDownloadFailedSignal : Signal<AssetBundleDownloadFailureContext>
    {
        public AssetBundleManifestDownloadFailedSignal() : base() { }
    }
}
