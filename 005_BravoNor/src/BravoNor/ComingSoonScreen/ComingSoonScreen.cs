/*
 * Defines a parameterless signal and a command that overlays the coming-soon screen. The command
 * fills an injected prefab-list screen with its prefab path and name, then hands it to the screen
 * loader asynchronously.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Common.ReadingData;
using BravoNor.CopernicusEvents;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.ComingSoonScreen
{
	public class ShowComingSoonScreenCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public PrefabListLoadableScreen Screen { private get; set; }
		
		public override void Execute()
		{
			Screen.PrefabPaths.Add("Prefabs/UI/ComingSoon");
			Screen.Name = "ComingSoon";
			ScreenLoader.OverlayScreenAsync(Screen);
		}
	}

	public class ShowComingSoonScreenSignal : Signal { }
}
