using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Sent when the bundle manifest is loaded; the bundle downloads follow.
	/// </summary>
	public class ManifestDownloadCompleteSignal : Signal
	{
	}
}
