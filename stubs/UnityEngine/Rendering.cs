// Stand-in for the game engine's cameras, canvases, screen, renderers (sprites), text meshes and particle effects: plain
// values, no rendering.
using System.Linq;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

	public class Camera : Behaviour
	{
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")) ?? Object.FindObjectOfType<Camera>(); } }
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>(); } }
		public static int allCamerasCount { get { return allCameras.Length; } }

		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public RenderTexture targetTexture { get; set; }
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>
		/// There is no projection in this stub: world and screen points are the same, unlike Unity,
		/// which projects through the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		/// <summary>
		/// The viewport mapping here only scales by the screen size and ignores the camera, unlike
		/// Unity.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
		public Vector3 ViewportToWorldPoint(Vector3 position) { return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z); }
		public Vector3 ScreenToViewportPoint(Vector3 position) { return WorldToViewportPoint(position); }
		/// <summary>
		/// Empty in this stub, unlike Unity, which renders the camera once.
		/// </summary>
		public void Render() { }
	}

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float planeDistance { get; set; } = 100f;
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		public bool overrideSorting { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
		public Canvas rootCanvas { get { var c = this; for (var t = transform.parent; t != null; t = t.parent) { var p = t.GetComponent<Canvas>(); if (p != null) c = p; } return c; } }
		public static void ForceUpdateCanvases() { }
	}

	public class CanvasGroup : Behaviour
	{
		[SerializeField] float m_Alpha = 1f;
		[SerializeField] bool m_Interactable = true;
		[SerializeField] bool m_BlocksRaycasts = true;

		public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
		public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
		public bool ignoreParentGroups { get; set; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public static class Screen
	{
		public static int width { get { return int.TryParse(Settings.Get("UNITY_SCREEN_WIDTH", "1920"), out var w) ? w : 1920; } }
		public static int height { get { return int.TryParse(Settings.Get("UNITY_SCREEN_HEIGHT", "1080"), out var h) ? h : 1080; } }
		/// <summary>
		/// Fixed in this stub, unlike Unity, which reports the device's DPI.
		/// </summary>
		public static float dpi { get { return 160f; } }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool fullScreen { get; set; } = true;
		public static int sleepTimeout { get; set; }
	}
}

namespace UnityEngine
{
	/// <summary>A vertex of a UI mesh (no meshes are built here).</summary>
	public struct UIVertex
	{
		public Vector3 position;
		public Vector3 normal;
		public Vector4 tangent;
		public Color32 color;
		public Vector2 uv0;
		public Vector2 uv1;
	}
}

namespace UnityEngine
{
	/// <summary>Draws an object with a material; material gives the renderer its own copy of the shared one.</summary>
	public class Renderer : Component
	{
		Material shared = new Material();
		Material own;

		public bool enabled { get; set; } = true;
		public int sortingLayerID { get; set; }
		public Material sharedMaterial { get { return shared; } set { shared = value; own = null; } }
		public Material material { get { return own ?? (own = new Material(shared)); } set { own = value; } }
	}
}

namespace UnityEngine
{
	/// <summary>Draws a sprite in the scene; nothing is drawn here, the sprite is kept.</summary>
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// <summary>Text drawn in the scene; nothing is drawn, the text is kept.</summary>
	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>A particle effect: nothing is drawn; Emit counts the particles sent out.</summary>
	public class ParticleSystem : Component
	{
		public int particleCount { get; private set; }

		public void Emit(int count)
		{
			particleCount += count;
		}
	}
}
