/*
 * Holds one game hierarchy answer in ResponseMessage, which the constructor sets from its
 * argument.
 */
namespace Assets.Scripts.AutomationServer
{
	public class AutomationGetGameHierarchyResponseContainer
	{
		public AutomationGetGameHierarchyResponse ResponseMessage;

		public AutomationGetGameHierarchyResponseContainer(AutomationGetGameHierarchyResponse responseMessage)
		{
			ResponseMessage = responseMessage;
		}
	}
}
