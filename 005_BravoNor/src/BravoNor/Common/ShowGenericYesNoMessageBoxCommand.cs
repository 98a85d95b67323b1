using BravoNor.Application;

namespace BravoNor.Common
{
	/// <summary>
	/// Overlays the yes/no box over the current screen, under the name its parameters give.
	/// </summary>
	public class ShowGenericYesNoMessageBoxCommand : HeroesCommand
	{
		[Inject]
		public GenericYesNoMessageBoxParameters Parameters { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public GenericYesNoMessageBoxLoadableScreen Screen { private get; set; }

		public override void Execute()
		{
			Screen.PrefabPaths.Add("Prefabs/UI/GenericYesNoMessageBox");
			Screen.Name = Parameters.MessageBoxName;
			Screen.Parameters = Parameters;
			ScreenLoader.OverlayScreenAsync(Screen);
		}
	}
}
