/*
 * Parameterless signal marking the start of an asset bundle manifest download.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    public class AssetBundleManifestDownloadStartSignal : Signal
    {
        public AssetBundleManifestDownloadStartSignal() : base() { }
    }
}
