/*
 * Replays a drag as a synthetic TouchScript touch: it begins at the start point, moves to the end
 * point and ends there. After each step it runs the touch manager's Update and waits half a
 * second, so a drag takes about 1.5 seconds. It then reports Pass to the controller and removes
 * itself.
 */
using BravoNor;
using System.Collections;
using TouchScript;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	public class AutomationDragAndDropBehavior : MonoBehaviour
	{
		public AutomationDragAndDropBehavior()
		{
		}

		public void StartDragAndDrop(AutomationDragAndDropRequest request, AutomationServerController controller, Vector2 startPoint, Vector2 endPoint)
		{
			StartCoroutine(DragAndDropCoroutine(request, controller, startPoint, endPoint));
		}

		protected IEnumerator DragAndDropCoroutine(AutomationDragAndDropRequest request, AutomationServerController controller, Vector2 startPoint, Vector2 endPoint)
		{
			var touchManager = (TouchManagerInstance)TouchManager.Instance;

			TouchScript.ITouch touch = touchManager.INTERNAL_BeginTouch(startPoint);
			touchManager.Update();
			yield return new WaitForSeconds(0.5f);
			touchManager.INTERNAL_MoveTouch(touch.Id, endPoint);
			touchManager.Update();
			yield return new WaitForSeconds(0.5f);
			touchManager.INTERNAL_EndTouch(touch.Id);
			touchManager.Update();
			yield return new WaitForSeconds(0.5f);

			controller.HandleRequest(request, "Pass");

			// Destroy(this) removes only this component, not the GameObject it was attached to.
			Destroy(this);
		}
	}
}
