using strange.extensions.signal.impl;

namespace BravoNor.Application
{
	/// <summary>
	/// Sent when every bundle is downloaded and cached; the app continues its start.
	/// </summary>
	public class AssetBundleDownloadCompleteSignal : Signal
	{
	}
}
