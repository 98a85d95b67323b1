using strange.extensions.signal.impl;

namespace BravoNor.Application
{
	/// <summary>
	/// Carries the number of bundles downloaded from the server and a second count that is always 0.
	/// </summary>
	public class AllAssetBundleDownloadsFinishedSignal : Signal<int, int>
	{
	}
}
