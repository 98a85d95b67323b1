/*
 * Shows the team-too-small popup as an overlay and, once it is visible, hands the injected
 * TeamTooSmallBoxParameters to its mediator through ConfigureTeamTooSmallPopupSignal.
 */
using BravoNor.Application;

namespace BravoNor.Common
{
	public class ShowTeamTooSmallCommand : HeroesCommand
	{
		[Inject]
		public TeamTooSmallBoxParameters TeamTooSmallBoxParameters { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public PrefabListLoadableScreen Screen { private get; set; }

		[Inject]
		public ConfigureTeamTooSmallPopupSignal ConfigureTeamTooSmallPopupSignal { private get; set; }

		public override void Execute()
		{
			// Retain keeps the command alive past Execute; Release happens only in
			// HandleMessageBoxShown, after the mediator has been configured.
			Retain();

			Screen.PrefabPaths.Add("Prefabs/UI/TeamTooSmallPopup");

			Screen.OnVisibleSignal = new strange.extensions.signal.impl.Signal();
			Screen.OnVisibleSignal.AddListener(HandleMessageBoxShown);

			ScreenLoader.OverlayScreenAsync(Screen);
		}

		private void HandleMessageBoxShown()
		{
			ConfigureTeamTooSmallPopupSignal.Dispatch(TeamTooSmallBoxParameters);

			Release();
		}
	}
}
