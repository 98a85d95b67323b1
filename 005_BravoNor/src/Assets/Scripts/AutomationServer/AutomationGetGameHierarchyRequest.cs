namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// A GetAllObjects or GetMessageHierarchy request carries only its type.
	/// </summary>
	public class AutomationGetGameHierarchyRequest : AutomationRequest
	{
		public AutomationRequestType Type { get; set; }

		public AutomationRequestType GetRequestType()
		{
			return Type;
		}
	}
}
