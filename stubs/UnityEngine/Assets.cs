// Stand-in for the game engine's art and asset types. There is no art here: each loads as a blank
// placeholder object with the members the project reads.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; } = 1;
		public virtual int height { get; set; } = 1;
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { RGBA32 = 4, RGB24 = 3, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		public static Texture2D whiteTexture { get { return new Texture2D(1, 1); } }
		public void Apply() { }
		public void SetPixel(int x, int y, Color color) { }
		public Color GetPixel(int x, int y) { return Color.clear; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		/// <summary>
		/// Any non-empty array counts as loaded here, and the texture keeps its old size. Unity
		/// instead decodes the image, resizes the texture to it and returns false for data it
		/// cannot read.
		/// </summary>
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
	}

	public class RenderTexture : Texture { }

	public class Sprite : Object
	{
		public Texture2D texture { get; set; } = new Texture2D(1, 1);
		public Texture2D associatedAlphaSplitTexture { get; set; }
		public Rect rect { get { return new Rect(0, 0, texture.width, texture.height); } }
		public Rect textureRect { get { return rect; } }
		public Vector2 pivot { get; set; }
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width, rect.height, 0)); } }
		public float pixelsPerUnit { get { return 100f; } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, pivot = pivot, name = texture?.name }; }
	}

	public struct Bounds
	{
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 center { get; set; }
		public Vector3 size { get; set; }
		public Vector3 extents { get { return size / 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader here, while Unity returns null for a shader it cannot
		/// find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static int PropertyToID(string name) { return name.GetHashCode(); }
	}

	public class Material : Object
	{
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source?.shader; color = source?.color ?? Color.white; }
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public void SetTexture(string name, Texture value) { }
		public void SetTexture(int id, Texture value) { }
		public void SetFloat(string name, float value) { }
		public void SetFloat(int id, float value) { }
		public void SetColor(string name, Color value) { }
		public void SetColor(int id, Color value) { }
		public void SetInt(string name, int value) { }
		public void SetInt(int id, int value) { }
		public bool HasProperty(string name) { return false; }
		public bool HasProperty(int id) { return false; }
		public void EnableKeyword(string keyword) { }
		public void DisableKeyword(string keyword) { }
		public void CopyPropertiesFromMaterial(Material mat) { }
	}

	public class Font : Object { }
	public class Mesh : Object { }

	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}
}
