using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// A prefab-list screen that hands Context, and itself, to the screen views in its prefabs
	/// before they wake, so their mediators find them when they register. OnScreenFullyShownSignal
	/// fires once the transition to the screen is complete.
	/// </summary>
	public class PrefabListLoadableScreenWithContext : PrefabListLoadableScreen
	{
		public object Context;

		public readonly Signal OnScreenFullyShownSignal = new Signal();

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
				view.SetLoadableScreen(this);
			}
		}

		public override void OnScreenTransitionComplete()
		{
			base.OnScreenTransitionComplete();
			OnScreenFullyShownSignal.Dispatch();
		}
	}
}
