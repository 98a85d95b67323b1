using System;
using System.Linq;

namespace BravoNor.Common
{
	/// <summary>
	/// Answers which build defines are on. A build's defines are read from the setting
	/// BRAVONOR_DEFINES (names separated by ';'); by default bundled assets are on and bundles are
	/// downloaded from the remote server.
	/// </summary>
	public class DefineReader
	{
		public const string DEFINES_SETTING = "BRAVONOR_DEFINES";

		private const string DEFAULT_DEFINES = "BUNDLED_ASSETS;REMOTE_ASSET_BUNDLE_DOWNLOADS";

		private readonly string[] Defines;

		private DefineReader(string defines)
		{
			Defines = defines.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(d => d.Trim()).ToArray();
		}

		public static DefineReader GetInstance()
		{
			string defines = Environment.GetEnvironmentVariable(DEFINES_SETTING);
			return new DefineReader(defines ?? DEFAULT_DEFINES);
		}

		public bool IsBundledAssetsEnabled()
		{
			return Defines.Contains("BUNDLED_ASSETS");
		}

		public bool IsLocalAssetBundleDownloadsEnabled()
		{
			return Defines.Contains("LOCAL_ASSET_BUNDLE_DOWNLOADS");
		}

		public bool IsRemoteAssetBundleDownloadsEnabled()
		{
			return Defines.Contains("REMOTE_ASSET_BUNDLE_DOWNLOADS");
		}
	}
}
