/*
 * Holds a progression answer; its handler fills the answer through ResponseMessage, then turns the
 * whole container into the JSON dictionary it sends back.
 */
namespace Assets.Scripts.AutomationServer
{
	public class AutomationGetProgressionConfigurationResponseContainer
	{
		public AutomationGetProgressionConfigurationResponse ResponseMessage;

		public AutomationGetProgressionConfigurationResponseContainer(AutomationGetProgressionConfigurationResponse responseMessage)
		{
			ResponseMessage = responseMessage;
		}
	}
}
