/*
 * Holds a generic Pass or Fail answer; HandleRequest fills it through ResponseMessage, then
 * converts the container for sending.
 */
namespace Assets.Scripts.AutomationServer
{
	public class AutomationResponseContainerGeneric
	{
		public AutomationResponseMessageGeneric ResponseMessage;

		public AutomationResponseContainerGeneric(AutomationResponseMessageGeneric responseMessage)
		{
			ResponseMessage = responseMessage;
		}
	}
}
