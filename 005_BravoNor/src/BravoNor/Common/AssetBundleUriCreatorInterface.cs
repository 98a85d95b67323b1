namespace BravoNor.Common
{
	/// <summary>
	/// Builds the URI a bundle (or manifest file) of the given name is fetched from.
	/// </summary>
	public interface AssetBundleUriCreatorInterface
	{
		string CreateUriFromAssetBundleName(string assetBundleName);
	}
}
