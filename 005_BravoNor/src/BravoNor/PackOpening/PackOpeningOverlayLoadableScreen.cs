/*
 * When the base list screen instantiates a prefab, passes Config to that prefab's
 * PackOpeningOverlayView, which the prefab must carry.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.PackOpening
{
	public class PackOpeningOverlayLoadableScreen : PrefabListLoadableScreen
	{
		public PackOpeningScreenConfig Config;

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			instantiatedObject.GetComponent<PackOpeningOverlayView>().SetConfig(Config);
		}
	}
}
