/*
 * Starts a versioned asset bundle download by URL, with an optional completion callback.
 */
using System;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
    public interface AssetBundleDownloadManagerInterface
    {
        IDownloadOperation StartDownloadOperation(string url, Hash128 versionHash, Action callback = null);
    }
}
