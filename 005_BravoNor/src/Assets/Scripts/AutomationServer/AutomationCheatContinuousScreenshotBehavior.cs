using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// Takes a screenshot (Screenshots/ScreenshotN.png under the persistent data folder) every
	/// few seconds (the request's parameter, 1 by default) until StopContinuousScreenshots clears
	/// TakeScreenshots; then answers the stop with the count taken and removes itself.
	/// </summary>
	public class AutomationCheatContinuousScreenshotBehavior : MonoBehaviour
	{
		public static bool TakeScreenshots;
		public static List<string> Screenshots;

		public void StartContinuousScreenshots(AutomationCheatRequest request, AutomationServerController controller)
		{
			float interval = string.IsNullOrEmpty(request.Parameter) ? 1f : float.Parse(request.Parameter);
			TakeScreenshots = true;
			Screenshots = new List<string>();
			StartCoroutine(TakeScreenshotsUntilStopped(request, controller, interval));
		}

		private IEnumerator TakeScreenshotsUntilStopped(AutomationCheatRequest request, AutomationServerController controller, float interval)
		{
			while (TakeScreenshots)
			{
				string fileName = "Screenshots/Screenshot" + Screenshots.Count + ".png";
				ScreenCapture.CaptureScreenshot(fileName);
				Screenshots.Add(fileName);
				yield return new WaitForSeconds(interval);
			}

			controller.HandleRequest(new AutomationCheatRequest { Type = request.Type, Command = AutomationCheatCommandType.StopContinuousScreenshots }, "Pass");
			Destroy(this);
		}
	}
}
