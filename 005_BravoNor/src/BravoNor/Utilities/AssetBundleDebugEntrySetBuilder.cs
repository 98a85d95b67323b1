namespace BravoNor.Utilities
{
    /// <summary>
    /// The Asset bundles scope's entries: the asset bundles; none.
    /// </summary>
    public class AssetBundleDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        public AssetBundleDebugEntrySetBuilder()
            : base("Asset bundles")
        {
        }
    }
}
