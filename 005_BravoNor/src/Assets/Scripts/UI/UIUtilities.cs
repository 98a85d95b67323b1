using BravoNor.UI;
using UnityEngine;

namespace Assets.Scripts.UI
{
	public static class UIUtilities
	{
		/// <summary>
		/// Puts the object and everything under it on the layer.
		/// </summary>
		public static void SetLayerRecursively(GameObject gameObject, int layer)
		{
			gameObject.layer = layer;
			foreach (Transform child in gameObject.transform)
			{
				SetLayerRecursively(child.gameObject, layer);
			}
		}

		/// <summary>
		/// Puts the renderers under the object on the sorting layer of the canvas the attach point
		/// is in, so they draw with that canvas; nothing changes outside a canvas with a setter.
		/// </summary>
		public static void SetRendererSortingLayerFromCanvasCameraSetter(GameObject gameObject, GameObject attachPoint)
		{
			CanvasCameraSetter setter = attachPoint.GetComponentInParent<CanvasCameraSetter>();
			if (setter == null)
			{
				return;
			}
			foreach (Renderer renderer in gameObject.GetComponentsInChildren<Renderer>(true))
			{
				renderer.sortingLayerID = setter.GetLayerId();
			}
		}
	}
}
