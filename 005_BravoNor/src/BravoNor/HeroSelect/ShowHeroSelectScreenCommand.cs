/*
 * Shows the hero select screen. It loads the hero select and versus prefabs as one named screen
 * and places it asynchronously on the injected stack type.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.HeroSelect
{
	public class ShowHeroSelectScreenCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public ScreenStackType StackType { private get; set; }

		[Inject]
		public HeroSelectScreenVisibleSignal HeroSelectScreenVisibleSignal { private get; set; }

		[Inject]
		public PrefabListLoadableScreen Screen { private get; set; }

		public override void Execute()
		{
			Screen.PrefabPaths.Add("Prefabs/UI/HeroSelectScreen");
			Screen.PrefabPaths.Add("Prefabs/UI/VersusScreen");
			// The screen dispatches HeroSelectScreenVisibleSignal once it is visible, so listeners
			// can react after the asynchronous load.
			Screen.OnVisibleSignal = HeroSelectScreenVisibleSignal;
			Screen.Name = "HeroSelect";
			ScreenLoader.ShowScreenAsync(Screen, StackType);
		}
	}
}
