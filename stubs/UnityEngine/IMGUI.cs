// Stand-in for the game engine's immediate-mode GUI layout (GUILayout), as the legacy debug menu
// drawing calls it. Nothing calls OnGUI here, so no button is ever pressed.
namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal GUILayoutOption(float minHeight) { MinHeight = minHeight; }
		internal float MinHeight { get; private set; }
	}

	public static class GUILayout
	{
		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(minHeight); }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
