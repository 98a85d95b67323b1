/*
 * Drag request carrying start and end coordinates plus RenderInfo, which
 * AutomationGameObjectUtils.GetPoint uses to turn each coordinate into a screen point.
 */
using System;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationDragAndDropRequest : AutomationRequest
	{
		public AutomationDragAndDropRequest()
		{
		}

		public float StartX { get; set; }
		public float StartY { get; set; }
		public float StartZ { get; set; }

		public float EndX { get; set; }
		public float EndY { get; set; }
		public float EndZ { get; set; }

		public string Id { get; set; }
		public string RenderInfo { get; set; }

		public AutomationRequestType Type { get; set; }
		public AutomationRequestType GetRequestType() { return Type; }
	}
}
