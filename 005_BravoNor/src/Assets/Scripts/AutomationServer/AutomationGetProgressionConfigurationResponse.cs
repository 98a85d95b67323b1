using System.Collections.Generic;

namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// An answer carrying the progressions, each with its nodes.
	/// </summary>
	public class AutomationGetProgressionConfigurationResponse
	{
		public string ResquestType;
		public string Result;
		public string ResultMessage = string.Empty;
		public List<AutomationProgressionInfo> ProgressionInfoList;

		public AutomationGetProgressionConfigurationResponse()
		{
			ResquestType = AutomationRequestType.GetProgressionConfiguration.ToString();
		}
	}
}
