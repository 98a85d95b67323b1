using System.Collections.Generic;
using BravoNor.Progression;
using strange.extensions.injector.api;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationGetProgressionConfigurationRequestHandler
	{
		IInjectionBinder InjectionBinder;

		public AutomationGetProgressionConfigurationRequestHandler(IInjectionBinder injectionBinder)
		{
			InjectionBinder = injectionBinder;
		}

		/// <summary>
		/// The progressions the game reads, each with its nodes in order. The data names no
		/// progression type and no node faction, so both are left null.
		/// </summary>
		public IDictionary<string, object> HandleRequest(AutomationGetProgressionConfigurationRequest request)
		{
			var responseMessage = new AutomationGetProgressionConfigurationResponseContainer(new AutomationGetProgressionConfigurationResponse());
			responseMessage.ResponseMessage.Result = "Pass";
			responseMessage.ResponseMessage.ProgressionInfoList = new List<AutomationProgressionInfo>();

			foreach (ProgressionNode node in InjectionBinder.GetInstance<ProgressionUtility>().GetAllProgressionNodes())
			{
				if (node.NodeIndex == 0)
				{
					responseMessage.ResponseMessage.ProgressionInfoList.Add(new AutomationProgressionInfo(node.ProgressionName, null));
				}
				responseMessage.ResponseMessage.ProgressionInfoList[responseMessage.ResponseMessage.ProgressionInfoList.Count - 1].NodeInfo.Add(new AutomationNodeInfo(node.NodeId, node.NodeIndex, null));
			}

			return AutomationObjectParser.ToJsonDictionary(responseMessage);
		}
	}
}
