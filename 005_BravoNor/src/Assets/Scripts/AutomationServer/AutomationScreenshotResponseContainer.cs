/*
 * Holds one screenshot answer in ResponseMessage, which the constructor sets from its argument.
 */
namespace Assets.Scripts.AutomationServer
{
	public class AutomationScreenshotResponseContainer
	{
		public AutomationScreenshotResponse ResponseMessage;

		public AutomationScreenshotResponseContainer(AutomationScreenshotResponse responseMessage)
		{
			ResponseMessage = responseMessage;
		}
	}
}
