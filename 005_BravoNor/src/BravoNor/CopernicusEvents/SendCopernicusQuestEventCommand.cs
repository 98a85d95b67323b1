/*
 * Sends quest telemetry events through the shared base command, named "Quest".
 */
namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusQuestEventCommand : SendCopernicusEventCommand<CopernicusQuestEvent>
	{
		protected override string EventName
		{
			get { return "Quest"; }
		}
	}
}
