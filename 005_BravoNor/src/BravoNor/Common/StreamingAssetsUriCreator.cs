using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// URIs of the bundles shipped with the app, in the AssetBundles folder of the streaming
	/// assets.
	/// </summary>
	public class StreamingAssetsUriCreator : AssetBundleUriCreatorInterface
	{
		public string CreateUriFromAssetBundleName(string assetBundleName)
		{
			return "file://" + UnityEngine.Application.streamingAssetsPath + "/AssetBundles/" + assetBundleName;
		}
	}
}
