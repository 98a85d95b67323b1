using System.Collections.Generic;

namespace BravoNor.Game
{
	/// <summary>
	/// The view shown for each entity of the game, by entity id.
	/// </summary>
	public class EntityViewMapper
	{
		private readonly Dictionary<int, object> Views = new Dictionary<int, object>();

		public void AddViewObject(int entityId, object view)
		{
			Views[entityId] = view;
		}

		/// <summary>
		/// Null when the entity has no view.
		/// </summary>
		public object GetViewObject(int entityId)
		{
			object view;
			return Views.TryGetValue(entityId, out view) ? view : null;
		}

		public T GetViewObject<T>(int entityId) where T : class
		{
			return GetViewObject(entityId) as T;
		}
	}
}
