using BravoNor.Application;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using BravoNor.Progression;
using BravoNor.PVP;
using BravoNor.SplashScreen;
using BravoNor.UI;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.LandingScreen
{
	/// <summary>
	/// Shows the landing screen, "LandingScreen", in place of every screen on the stack, and
	/// removes the init screen, whose loading is over. A player with no PvP choices yet gets the
	/// initial ones; the PvP faction is the one hero select opens on.
	/// </summary>
	public class ShowLandingScreenCommand : HeroesCommand
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public PrefabListLoadableScreen Screen { private get; set; }

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject ContextView { private get; set; }

		[Inject]
		public LocalDataProvider LocalDataProvider { private get; set; }

		[Inject]
		public PvpSelectionInitializer PvpSelectionInitializer { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public FunnelProgressTracker FunnelProgressTracker { private get; set; }

		public override void Execute()
		{
			if (LocalDataProvider.GetLocalData().PvpFaction == FactionType.None)
			{
				PvpSelectionInitializer.SetAndPersistInitialPvpSelections();
			}
			GameConfig.PlayerSelectionData.Faction = LocalDataProvider.GetLocalData().PvpFaction;

			Screen.PrefabPaths.Add("Prefabs/UI/LandingScreen");
			Screen.Name = "LandingScreen";
			Screen.ScreenConfig.HudConfig = TopHudConfig.VisibleConfig;
			ScreenLoader.PopAllAndShow(Screen);

			InitScreenView initScreen = ContextView.GetComponentInChildren<InitScreenView>();
			if (initScreen != null)
			{
				Object.Destroy(initScreen.gameObject);
			}
			FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.LandingScreenAppears);
		}
	}
}
