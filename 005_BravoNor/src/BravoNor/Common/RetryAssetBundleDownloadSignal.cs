using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Asks for the bundle download from the server again, after a failure.
	/// </summary>
	public class RetryAssetBundleDownloadSignal : Signal
	{
	}
}
