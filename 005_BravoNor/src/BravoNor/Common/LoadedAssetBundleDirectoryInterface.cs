/*
 * Stores loaded asset bundles by URL, with lookup, removal and clearing, and holds the shared
 * asset bundle manifest.
 */
using UnityEngine;

namespace BravoNor.Common
{
    public interface LoadedAssetBundleDirectoryInterface
    {
        void StoreItem(string url, AssetBundle assetBundle);

        AssetBundleManifest Manifest { get; set; }

        bool ContainsItem(string url);

        AssetBundle GetItem(string url);

        bool RemoveItem(string url);

        void Clear();
    }
}
