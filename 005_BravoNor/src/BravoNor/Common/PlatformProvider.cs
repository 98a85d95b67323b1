using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Platform-specific names for the platform the app runs on.
	/// </summary>
	public class PlatformProvider
	{
		private readonly RuntimePlatform Platform;

		public PlatformProvider(RuntimePlatform platform)
		{
			Platform = platform;
		}

		/// <summary>
		/// The server folder holding this platform's bundles.
		/// </summary>
		public string GetPlatformAssetBundleFolder()
		{
			switch (Platform)
			{
				case RuntimePlatform.Android:
					return "Android";
				case RuntimePlatform.IPhonePlayer:
					return "iOS";
				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.OSXPlayer:
					return "OSX";
				default:
					return "Windows";
			}
		}
	}
}
