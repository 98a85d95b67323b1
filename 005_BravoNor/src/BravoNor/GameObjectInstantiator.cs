using UnityEngine;

namespace BravoNor
{
	/// <summary>
	/// Copies prefab objects already loaded; the plain variant hands the copy's view to the
	/// context.
	/// </summary>
	public interface GameObjectInstantiator
	{
		GameObject InstantiatePrefabWithoutContextAdd(GameObject prefab, GameObject parent = null);

		I InstantiatePrefab<I, T>(GameObject prefabObject, GameObject parent = null) where I : class where T : strange.extensions.mediation.impl.View, I;
	}
}
