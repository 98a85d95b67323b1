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
	}
}
