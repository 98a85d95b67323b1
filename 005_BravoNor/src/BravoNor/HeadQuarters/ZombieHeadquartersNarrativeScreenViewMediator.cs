/*
 * When the zombie headquarters narrative is done, dispatches ShowZombieHeadQuartersSignal with
 * true; GetView gives the base mediator its injected view.
 */
using BravoNor.Common;

namespace BravoNor.HeadQuarters
{
	public class ZombieHeadquartersNarrativeScreenViewMediator : NarrativeScreenViewMediator
	{
		[Inject]
		public ZombieHeadquartersNarrativeScreenView View
		{
			private get;
			set;
		}

		[Inject]
		public ShowZombieHeadQuartersSignal ShowZombieHeadQuartersSignal
		{
			private get;
			set;
		}

		protected override void HandleDone()
		{
			ShowZombieHeadQuartersSignal.Dispatch(true);
		}

		protected override NarrativeScreenView GetView()
		{
			return View;
		}
	}
}
