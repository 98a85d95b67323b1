/*
 * Starts a drag-and-drop for an automation request and formats its response. StartDragAndDrop
 * converts both coordinates with AutomationGameObjectUtils.GetPoint, then attaches an
 * AutomationDragAndDropBehavior to a scene object, and that behaviour later sends Pass.
 * HandleRequest wraps a result in a generic DragAndDrop response dictionary.
 */
using BravoNor;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationDragAndDropRequestHandler
	{
		public AutomationDragAndDropRequestHandler()
		{
		}

		public void StartDragAndDrop(AutomationDragAndDropRequest request, AutomationServerController controller)
		{
			bool requestHandled = false;
			string resultMessage = string.Empty;

			try
			{
				Vector2? startPoint = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.StartX, request.StartY, request.StartZ);
                Vector2? endPoint = AutomationGameObjectUtils.GetPoint(request.RenderInfo, request.EndX, request.EndY, request.EndZ);

				// If either point cannot be resolved, for example because a named camera is
				// missing, nothing runs and Fail is sent with an empty detail.
				if (startPoint.HasValue && endPoint.HasValue)
				{
					// GetFirstGameObject returns null in an empty scene, so AddComponent throws
					// and the catch turns that into Fail.
					GameObject nonAppRootObject = AutomationGameObjectUtils.GetFirstGameObject();			
					AutomationDragAndDropBehavior behavior = nonAppRootObject.AddComponent<AutomationDragAndDropBehavior>();
                    behavior.StartDragAndDrop(request, controller, startPoint.Value, endPoint.Value);
					requestHandled = true;
				}
			}
			catch (Exception ex)
			{
				resultMessage = ex.Message;
			}

			// requestHandled becomes true only once the coroutine has started, so success never
			// sends a response from here.
			if (!requestHandled)
			{
				controller.HandleRequest(request, "Fail", "Unable to process drag and drop " + resultMessage);
			}
		}

		public IDictionary<string, object> HandleRequest(AutomationDragAndDropRequest request, string result = "Pass", string resultMessage = "")
		{
			AutomationResponseContainerGeneric responseJson = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.DragAndDrop));
			responseJson.ResponseMessage.Result = result;
			responseJson.ResponseMessage.ResultMessage = resultMessage;

			return ConvertResponse(responseJson);
		}

		private IDictionary<string, object> ConvertResponse(AutomationResponseContainerGeneric responseMessage)
		{
			IDictionary<string, object> jsonDictionary = null;
			// Returns null only for a null container, which HandleRequest never passes.
			if (responseMessage != null)
			{
				jsonDictionary = AutomationObjectParser.ToJsonDictionary(responseMessage);
			}

			return jsonDictionary;
		}
	}
}
