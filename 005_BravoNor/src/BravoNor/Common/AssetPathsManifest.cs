using System.Collections.Generic;

namespace BravoNor.Common
{
	/// <summary>
	/// Which bundle holds each resource path, as the server publishes it for a manifest version.
	/// </summary>
	public class AssetPathsManifest
	{
		public Dictionary<string, string> AssetBundlesByPath = new Dictionary<string, string>();
	}
}
