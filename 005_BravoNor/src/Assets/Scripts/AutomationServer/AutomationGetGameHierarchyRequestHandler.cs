using System.Collections.Generic;
using BravoNor.Game;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationGetGameHierarchyRequestHandler
	{
		/// <summary>
		/// Every object of the scene, each root before its children (GetAllObjects), or only the GUI
		/// elements among them (GetMessageHierarchy); the game in progress's context, if any, reads
		/// the cards and lanes.
		/// </summary>
		public IDictionary<string, object> HandleRequest(AutomationGetGameHierarchyRequest request)
		{
			var responseMessage = new AutomationGetGameHierarchyResponseContainer(new AutomationGetGameHierarchyResponse(request.GetRequestType()));
			responseMessage.ResponseMessage.Result = "Pass";
			responseMessage.ResponseMessage.JsonGameObjectList = new List<AutomationJsonGameObject>();
			BaseContext baseContext = AutomationGameObjectUtils.GetBaseContext();

			foreach (GameObject gameObject in AutomationGameObjectUtils.GetGameObjects())
			{
				if (request.GetRequestType() == AutomationRequestType.GetAllObjects || AutomationGameObjectUtils.IsGuiElement(gameObject))
				{
					responseMessage.ResponseMessage.JsonGameObjectList.Add(new AutomationJsonGameObject(gameObject, null, baseContext, true));
				}
			}

			return AutomationObjectParser.ToJsonDictionary(responseMessage);
		}
	}
}
