namespace TMPro
{
    /// <summary>
    /// Text shown on a canvas.
    /// </summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
