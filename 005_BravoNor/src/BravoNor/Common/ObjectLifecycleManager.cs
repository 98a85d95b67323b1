using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Ends the life of the game's objects.
	/// </summary>
	public class ObjectLifecycleManager
	{
		public virtual void Destroy(GameObject gameObject)
		{
			Object.Destroy(gameObject);
		}
	}
}
