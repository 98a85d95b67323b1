using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	/// <summary>
	/// A HUD widget with a button that can be turned off.
	/// </summary>
	public class HudButtonView : MonoBehaviour
	{
		public Button Button;

		public void SetInteractionDisabled(bool disable)
		{
			Button.interactable = !disable;
		}
	}
}
