/*
 * Opens the team builder as an overlay that hides the screen underneath. It turns on TouchScript
 * input for the screen and links its visibility signal.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.HeroSelect
{
	public class ShowTeamBuilderCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public TeamBuilderVisibleSignal TeamBuilderVisibleSignal { private get; set; }

		[Inject]
		public PrefabListLoadableScreen Screen { private get; set; }

		public override void Execute()
		{
			Screen.PrefabPaths.Add("Prefabs/UI/TeamBuilderScreen");
			Screen.Name = "TeamBuilder";
			Screen.OnVisibleSignal = TeamBuilderVisibleSignal;
			// Touch input is needed for the gesture components that TeamBuilderScreenView
			// requires.
			Screen.EnableTouchScript = true;
			ScreenLoader.OverlayAndHideScreenAsync(Screen);
		}
	}
}
