/*
 * Sends UI behaviour telemetry events under the event name "UIBehavior".
 */
namespace BravoNor.CopernicusEvents
{
	public class ReportUIBehaviorTelemetryCommand : SendCopernicusEventCommand<CopernicusUIBehaviorEvent>
	{
		protected override string EventName
		{
			get { return "UIBehavior"; }
		}
	}
}
