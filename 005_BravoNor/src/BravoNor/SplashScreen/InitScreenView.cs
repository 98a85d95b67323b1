using BravoNor.Common.AssetBundles;
using BravoNor.UI;
using strange.extensions.mediation.impl;
using TMPro;

namespace BravoNor.SplashScreen
{
	/// <summary>
	/// The screen shown while the app loads its content: a status line, the download progress
	/// bar, the tapping game played during long downloads, and the retry button shown when a
	/// download failed.
	/// </summary>
	public class InitScreenView : View
	{
		public TextMeshProUGUI StatusText;

		public AssetBundleDownloadProgressBarViewComponent ProgressBar;

		public AssetBundlesDownloadMiniGameView MiniGame;

		public HeroesButton RetryButton;
	}
}
