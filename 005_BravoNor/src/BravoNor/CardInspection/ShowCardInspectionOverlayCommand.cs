/*
 * Gives the injected inspection screen the overlay prefab path, the screen name and the injected
 * config, then asks the screen loader to overlay it asynchronously.
 */
using BravoNor.Application;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// Overlays the inspection screen, "CardInspectionOverlay", over the current screen.
	/// </summary>
	public class ShowCardInspectionOverlayCommand : HeroesCommand
	{
		[Inject]
		public CardInspectionOverlayConfig Config { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public CardInspectionOverlayLoadableScreen Screen { private get; set; }

		public override void Execute()
		{
			Screen.PrefabPaths.Add("Prefabs/UI/CardInspectionOverlay");
			Screen.Name = "CardInspectionOverlay";
			Screen.Config = Config;
			ScreenLoader.OverlayScreenAsync(Screen);
		}
	}
}
