using strange.extensions.mediation.impl;

namespace BravoNor.PackOpening
{
	/// <summary>
	/// The reward-by-reward pack opening overlay: it is handed the packs and rewards to show.
	/// </summary>
	public class PackOpeningOverlayView : View
	{
		public PackOpeningScreenConfig Config { get; private set; }

		public void SetConfig(PackOpeningScreenConfig config)
		{
			Config = config;
		}
	}
}
