using System.Collections.Generic;

namespace BravoNor.Common
{
	/// <summary>
	/// The bundles to precache.
	/// </summary>
	public interface AssetBundleInfosProviderInterface
	{
		IEnumerable<AssetBundleInfo> GetAssetBundleInfos();
	}
}
