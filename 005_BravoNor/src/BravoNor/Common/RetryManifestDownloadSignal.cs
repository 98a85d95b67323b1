using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Asks for the manifest chain again: version, bundle manifest, asset paths.
	/// </summary>
	public class RetryManifestDownloadSignal : Signal
	{
	}
}
