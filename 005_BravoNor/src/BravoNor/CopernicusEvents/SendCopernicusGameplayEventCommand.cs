using BravoNor.Application;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Sends a tracked game's report.
	/// </summary>
	public class SendCopernicusGameplayEventCommand : HeroesCommand
	{
		[Inject]
		public IGameplayTrackerPayload Payload { private get; set; }

		public override void Execute()
		{
			Payload.Send();
		}
	}
}
