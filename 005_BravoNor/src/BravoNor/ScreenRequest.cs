using UnityEngine;

namespace BravoNor
{
	/// <summary>
	/// One entry of the screen stack: the loadable screen, its name and the root object its
	/// prefabs are loaded under. NeedsToLoad stays true until the screen's content is loaded, and
	/// becomes true again when its objects are destroyed.
	/// </summary>
	public class ScreenRequest
	{
		public LoadableScreen Request;

		public string Name;

		public GameObject RootGameObject;

		public bool NeedsToLoad = true;

		/// <summary>
		/// Turns input on the screen's root on or off through its CanvasGroup.
		/// </summary>
		public void SetIsInteractive(bool isInteractive)
		{
			if (RootGameObject == null)
			{
				return;
			}
			var canvasGroup = RootGameObject.GetComponent<CanvasGroup>();
			if (canvasGroup != null)
			{
				canvasGroup.interactable = isInteractive;
				canvasGroup.blocksRaycasts = isInteractive;
			}
		}

		/// <summary>
		/// Tells the screen it is going and destroys its root; the entry can be loaded again.
		/// </summary>
		public void Destroy()
		{
			if (RootGameObject == null)
			{
				return;
			}
			Request.OnDestroy();
			Object.Destroy(RootGameObject);
			RootGameObject = null;
			NeedsToLoad = true;
		}
	}
}
