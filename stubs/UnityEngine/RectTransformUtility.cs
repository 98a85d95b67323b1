// Stand-in for the game engine's rect-transform helpers: screen and world points are the same
// here (the camera stand-in maps one to the other unchanged).
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		/// <summary>The world point on the screen: through the camera, or as it is with none (an overlay canvas).</summary>
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			return cam != null ? (Vector2)cam.WorldToScreenPoint(worldPoint) : (Vector2)worldPoint;
		}

		/// <summary>True when the point lies in the rect's world corners.</summary>
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			var corners = new Vector3[4];
			rect.GetWorldCorners(corners);
			return screenPoint.x >= corners[0].x && screenPoint.x <= corners[2].x && screenPoint.y >= corners[0].y && screenPoint.y <= corners[2].y;
		}

		/// <summary>The screen point relative to the rect's position (there is no camera projection); true.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = screenPoint - (Vector2)rect.position;
			return true;
		}
	}
}
