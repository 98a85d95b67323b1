using strange.extensions.context.impl;

namespace BravoNor.Application
{
	/// <summary>
	/// The app's ContextView, on the scene's "ApplicationRoot" object: it creates the app context
	/// when it wakes, and everything the game shows is parented under it.
	/// </summary>
	public class AppRoot : ContextView
	{
		private void Awake()
		{
			context = new AppContext(this);
		}
	}
}
