namespace TMPro
{
    /// <summary>
    /// Text shown in the world, on a mesh.
    /// </summary>
    public class TextMeshPro : TMP_Text
    {
    }
}
