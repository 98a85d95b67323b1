/*
 * Loads the top HUD prefab asynchronously under the context view and hands the created HudView to
 * TopHudProvider.
 */
using BravoNor.Application;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.UI
{
	public class CreateTopHudCommand : TimedCommand
	{
		// Injections
		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		[Inject( ContextKeys.CONTEXT_VIEW )]
		public GameObject ContextView { private get; set; }

		[Inject]
		public TopHudProvider TopHudProvider { private get; set; }

		private const string HUD_PATH = "Prefabs/UI/TopHUD";

		protected override void OnExecute()
		{
			// Retain keeps the command from finishing while the prefab loads. Release in the
			// callback ends it only once the HUD is registered.
			Retain();
			ResourceInstantiator.InstantiatePrefabAsync<HudView>( HUD_PATH, HandleHudCreated, ContextView );
		}

		private void HandleHudCreated( HudView hudView )
		{
			TopHudProvider.SetTopHud( hudView );

			Release();
		}
	}
}
