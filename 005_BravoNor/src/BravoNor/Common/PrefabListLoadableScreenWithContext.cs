using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// A prefab-list screen that hands Context to the screen views in its prefabs before they
	/// wake, so their mediators find it when they register.
	/// </summary>
	public class PrefabListLoadableScreenWithContext : PrefabListLoadableScreen
	{
		public object Context;

		protected override void InstantiatePrefab(ResourceInstantiator resourceInstantiator, GameObject rootObject, string prefabPath)
		{
			var wasActive = rootObject.activeSelf;
			rootObject.SetActive(false);
			base.InstantiatePrefab(resourceInstantiator, rootObject, prefabPath);
			rootObject.SetActive(wasActive);
		}

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			foreach (var view in instantiatedObject.GetComponentsInChildren<ContextualScreenView>(true))
			{
				view.SetContext(Context);
			}
		}
	}
}
