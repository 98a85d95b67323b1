using BravoNor.Application;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Tracks the game just set up: a tracker of its own, listening to this game's signals, until
	/// the game's report is sent.
	/// </summary>
	public class StartCopernicusGameplayTrackingCommand : HeroesCommand
	{
		[Inject] public CopernicusGameplayTracker CopernicusGameplayTracker { private get; set; }

		public override void Execute()
		{
			CopernicusGameplayTracker.StartTracking();
		}
	}
}
