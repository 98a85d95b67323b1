/*
 * Supplies the version string of the loaded asset content.
 */
namespace BravoNor.Multiplayer.Config
{
    public interface AssetBundleInfoProvider
    {
        string GetLoadedVersion();
    }
}
