using UnityEngine;

namespace BravoNor.UI
{
	/// <summary>
	/// A dark layer shown behind a panel that is open over the screen.
	/// </summary>
	public class FaderView : MonoBehaviour
	{
		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
