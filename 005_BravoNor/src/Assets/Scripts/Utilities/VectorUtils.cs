using UnityEngine;

namespace Assets.Scripts.Utilities
{
	public static class VectorUtils
	{
		/// <summary>
		/// The world point under a screen position, seen through the main camera.
		/// </summary>
		public static Vector3 ScreenToWorldPoint(Vector2 screenPosition)
		{
			return Camera.main != null ? Camera.main.ScreenToWorldPoint(screenPosition) : (Vector3)screenPosition;
		}
	}
}
