using BravoNor.Application;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// Carries the URI and error of a manifest step that failed.
	/// </summary>
	public class ManifestDownloadErrorSignal : Signal<AssetBundleDownloadErrorEventArgs>
	{
	}
}
