using System.Collections.Generic;

namespace BravoNor.Game
{
	/// <summary>
	/// The views of the board that stand for no entity (hands, the mulligan screen), by id.
	/// </summary>
	public class NonEntityViewMapper
	{
		private readonly Dictionary<NonEntityViewId, object> Views = new Dictionary<NonEntityViewId, object>();

		public void AddViewObject(NonEntityViewId id, object view)
		{
			Views[id] = view;
		}

		/// <summary>
		/// Null when no view of the type stands for the id.
		/// </summary>
		public T GetViewObject<T>(NonEntityViewId id) where T : class
		{
			object view;
			return Views.TryGetValue(id, out view) ? view as T : null;
		}
	}
}
