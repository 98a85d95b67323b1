/*
 * Shows the delete-team confirmation as an overlay. It adds its prefab to the injected screen and
 * loads it asynchronously over the screen that is already showing.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.HeroSelect
{
	public class ShowDeleteTeamConfirmationCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public PrefabListLoadableScreen Screen { private get; set; }

		public override void Execute()
		{
			Screen.PrefabPaths.Add("Prefabs/UI/DeleteConfirmScreen");
			Screen.Name = "DeleteConfirmScreen";
			ScreenLoader.OverlayScreenAsync(Screen);
		}
	}
}
