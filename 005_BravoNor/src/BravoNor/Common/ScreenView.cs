using strange.extensions.mediation.impl;

namespace BravoNor.Common
{
	/// <summary>
	/// A screen's view that carries the data the screen was opened with.
	/// </summary>
	public class ScreenView<T> : View, ContextualScreenView
	{
		private T Context;

		public T GetContext()
		{
			return Context;
		}

		public void SetContext(object context)
		{
			Context = (T)context;
		}
	}
}
