using System.Collections.Generic;

namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// An answer carrying objects, each with its children (the device's details for DeviceInfo).
	/// </summary>
	public class AutomationGetGameHierarchyResponse
	{
		public string ResquestType;
		public string Result;
		public string ResultMessage = string.Empty;
		public List<AutomationJsonGameObject> JsonGameObjectList;

		public AutomationGetGameHierarchyResponse(AutomationRequestType requestType)
		{
			ResquestType = requestType.ToString();
		}
	}
}
