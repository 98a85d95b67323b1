using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// A screen's view that carries the data the screen was opened with, and the screen it is
	/// part of.
	/// </summary>
	public class ScreenView<T> : View, ContextualScreenView
	{
		private T Context;
		private PrefabListLoadableScreenWithContext LoadableScreen;

		public T GetContext()
		{
			return Context;
		}

		public void SetContext(object context)
		{
			Context = (T)context;
		}

		public void SetLoadableScreen(PrefabListLoadableScreenWithContext loadableScreen)
		{
			LoadableScreen = loadableScreen;
		}

		public PrefabListLoadableScreenWithContext GetLoadableScreen()
		{
			return LoadableScreen;
		}

		/// <summary>
		/// The view has what it needs (its resources are loaded): the screen's ready signal fires.
		/// </summary>
		public void SignalViewIsReady()
		{
			LoadableScreen.GetScreenReadySignal().Dispatch();
		}
	}
}
