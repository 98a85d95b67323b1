/*
 * Sends crafting telemetry events through the shared base command, named "Crafting".
 */
namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusCraftingEventCommand : SendCopernicusEventCommand<CraftingEvent>
	{
		protected override string EventName
		{
			get { return "Crafting"; }
		}
	}
}
