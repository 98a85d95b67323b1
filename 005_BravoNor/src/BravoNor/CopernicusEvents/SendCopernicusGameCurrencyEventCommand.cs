/*
 * Sends game currency telemetry events through the shared base command, named "GameCurrency".
 */
namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusGameCurrencyEventCommand : SendCopernicusEventCommand<CopernicusGameCurrencyEvent>
	{
		protected override string EventName
		{
			get { return "GameCurrency"; }
		}
	}
}
