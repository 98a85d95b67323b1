/*
 * Narrative mediator for the plant headquarters that records funnel events around the third comic.
 * It completes the start event before base registration and the close event when the narrative is
 * done, then shows the landing screen. GetView gives the base class the injected view.
 */
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.LandingScreen;
using BravoNor.Progression;
using UnityEngine.UI;

namespace BravoNor.HeadQuarters
{
	public class PlantHeadquartersNarrativeScreenViewMediator : NarrativeScreenViewMediator
	{
		[Inject]
		public PlantHeadquartersNarrativeScreenView View
		{
			private get;
			set;
		}

		[Inject]
		public ShowLandingScreenSignal ShowLandingScreenSignal
		{
			private get;
			set;
		}

		[Inject]
		public FunnelProgressTracker FunnelProgressTracker
		{
			private get;
			set;
		}
		
		public override void OnRegister()
		{
			// The start event is recorded before base.OnRegister runs the shared narrative setup.
			FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.ThirdComicStart);
			
			base.OnRegister();
		}

		protected override void HandleDone()
		{
			FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionTwo.ThirdComicClose);
			
			ShowLandingScreenSignal.Dispatch();
		}

		protected override NarrativeScreenView GetView()
		{
			return View;
		}
	}
}
