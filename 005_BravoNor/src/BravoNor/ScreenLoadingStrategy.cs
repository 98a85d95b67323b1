using System.Collections;

namespace BravoNor
{
	/// <summary>
	/// How a transition loads the next screen's content: all at once (blocking), over frames
	/// (async), or not at all when the screen is still loaded.
	/// </summary>
	public class ScreenLoadingStrategy
	{
		public enum LoadMode
		{
			Blocking,
			Async,
			None
		}

		public readonly LoadMode Mode;

		public ScreenLoadingStrategy(LoadMode mode)
		{
			Mode = mode;
		}

		/// <summary>
		/// Runs as a coroutine; when it ends the screen's content is in place.
		/// </summary>
		public IEnumerator Load(ScreenRequest screen, ResourceInstantiator resourceInstantiator)
		{
			switch (Mode)
			{
				case LoadMode.Blocking:
					screen.Request.LoadScreenBlocking(resourceInstantiator, screen.RootGameObject);
					break;
				case LoadMode.Async:
					yield return screen.Request.LoadScreenAsync(resourceInstantiator, screen.RootGameObject);
					break;
			}
			screen.NeedsToLoad = false;
		}
	}
}
