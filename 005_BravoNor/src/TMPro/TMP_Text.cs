using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// A mutable struct, so reading an element from an array gives a copy. Changes to that copy do
    /// not write back to the array.
    /// </summary>
    public struct TMP_LineInfo
    {
        public int characterCount;
        public int spaceCount;
        public int wordCount;
        public int firstCharacterIndex;
        public int firstVisibleCharacterIndex;
        public int lastCharacterIndex;
        public int lastVisibleCharacterIndex;
        public float lineLength;
        public float lineHeight;
        public float ascender;
        public float descender;
        public float maxAdvance;
        public float width;
        public float marginLeft;
        public float marginRight;
        public float maxScale;
        public TextAlignmentOptions alignment;
        /// <summary>
        /// lineExtents is a struct field and is copied along with the line info.
        /// </summary>
        public Extents lineExtents;
    }

    /// <summary>
    /// Structure which contains information about the meshes that make up the text object.
    /// </summary>
    public struct TMP_MeshInfo
    {
        /// <summary>
        /// The arrays are references, so copying this struct shares the same vertex buffers instead
        /// of duplicating them.
        /// </summary>
        public Vector3[] vertices;
        public Vector2[] uv0s;
        public Vector2[] uv2s;
        public Color32[] vertexColors;
        public Vector3[] normals;
        public Vector4[] tangents;

        public UIVertex[] uiVertices;
        /// <summary>
        /// A jagged array, so each inner vertex array can have its own length.
        /// </summary>
        public UIVertex[][] meshArrays;
    }

    /// <summary>
    /// Structure which contains information about each of the pages of text within a text object.
    /// </summary>
    public struct TMP_PageInfo
    {
        /// <summary>
        /// Page bounds are character indices, alongside the vertical metrics for that page.
        /// </summary>
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public float ascender;
        public float baseLine;
        public float descender;
    }

    /// <summary>
    /// Structure which contains information about the characters making up the link contained<BR> within the text object.
    /// </summary>
    public struct TMP_LinkInfo
    {
        public int firstCharacterIndex;
        public int lastCharacterIndex;
        public int characterCount;
        /// <summary>
        /// link and param are strings and can be null when the struct is left at its default value.
        /// </summary>
        public string link;
        public string param;
    }

    /// <summary>
    /// Holds three separate indices, one each into sprites, characters and vertices, and they must
    /// not be mixed up.
    /// </summary>
    public struct TMP_SpriteInfo
    {
        public int spriteIndex;
        public int characterIndex;
        public int vertexIndex;
    }

    /// <summary>
    /// Structure holding the information about the unclipped vertices of the text.
    /// </summary>
    public struct TMP_Vertex
    {
        public Vector3 position;
        public Vector2 uv;
        public Vector2 uv2;
        public Color32 color;
        public Vector3 normal;
        public Vector4 tangent;
    }

    /// <summary>
    /// Structure to hold information about the individual<BR> tags used in rich text.
    /// </summary>
    public struct TagAttribute
    {
        public int startIndex;
        public int length;
        /// <summary>
        /// The tag is stored as an int hash, so two different tags can share one hashCode. Compare
        /// the text through startIndex and length when exactness matters.
        /// </summary>
        public int hashCode;
    }

    /// <summary>
    /// Minimum and maximum corners of a text element's bounds.
    /// </summary>
    public struct Extents
    {
        public Vector2 min;
        public Vector2 max;
    }

    /// <summary>
    /// Base of the text components: the text, its style and size. There is no font rendering
    /// here, so mesh work does nothing and sizes are estimated from the text's length.
    /// </summary>
    public abstract class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        [SerializeField] protected string m_text = "";
        [SerializeField] protected float m_fontSize = 36;
        [SerializeField] protected FontStyles m_fontStyle = FontStyles.Normal;

        public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
        public FontStyles fontStyle { get { return m_fontStyle; } set { m_fontStyle = value; } }
        public bool enableAutoSizing { get; set; }
        public float lineSpacing { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
        public float preferredHeight { get { return fontSize; } }

        public void SetText(string value) { text = value; }
        public virtual void UpdateMeshPadding() { }
        public void ForceMeshUpdate() { }
    }
}
