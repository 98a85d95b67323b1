using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Carries a line of download diagnostics.
	/// </summary>
	public class AssetBundleDownloadDebugInfoSignal : Signal<string>
	{
	}
}
