/*
 * Sends session start telemetry events through the shared base command, named "SessionStart".
 */
namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusSessionStartEventCommand : SendCopernicusEventCommand<CopernicusSessionStartEvent>
	{
		protected override string EventName
		{
			get { return "SessionStart"; }
		}
	}
}
