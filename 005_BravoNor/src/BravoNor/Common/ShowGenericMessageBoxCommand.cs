using BravoNor.Application;

namespace BravoNor.Common
{
	/// <summary>
	/// Overlays the message box screen, named "GenericMessageBox", over the current screen.
	/// </summary>
	public class ShowGenericMessageBoxCommand : HeroesCommand
	{
		[Inject]
		public GenericMessageBoxParameters Parameters { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public GenericMessageBoxLoadableScreen Screen { private get; set; }

		public override void Execute()
		{
			Screen.PrefabPaths.Add("Prefabs/UI/GenericMessageBox");
			Screen.Name = "GenericMessageBox";
			Screen.Parameters = Parameters;
			ScreenLoader.OverlayScreenAsync(Screen);
		}
	}
}
