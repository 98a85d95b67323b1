/*
 * Sends funnel telemetry events through the shared base command, named "Funnel".
 */
namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusFunnelEventCommand : SendCopernicusEventCommand<CopernicusFunnelEvent>
	{
		protected override string EventName
		{
			get { return "Funnel"; }
		}
	}
}
