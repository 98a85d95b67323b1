/*
 * Calls Reset on the injected funnel progress tracker each time the command executes.
 */
using BravoNor.Application;

namespace BravoNor.Progression
{
	public class ResetFunnelProgressCommand : HeroesCommand
	{
		[Inject]
		public FunnelProgressTracker FunnelProgressTracker { private get; set; }

		public override void Execute()
		{
			FunnelProgressTracker.Reset();
		}
	}
}
