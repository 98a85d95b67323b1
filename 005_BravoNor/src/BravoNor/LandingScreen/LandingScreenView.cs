using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.LandingScreen
{
	/// <summary>
	/// The landing screen; its Play button opens hero select over it.
	/// </summary>
	public class LandingScreenView : View
	{
		[Inject]
		public ShowHeroSelectSignal ShowHeroSelectSignal { private get; set; }

		public void OnPlayButtonTapped()
		{
			ShowHeroSelectSignal.Dispatch(ScreenStackType.Push);
		}
	}
}
