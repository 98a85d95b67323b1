/*
 * Static holder for an AnchorPositions enum of nine grid positions plus BaseLine, named as
 * TMP_Compatibility.AnchorPositions.
 */
namespace TMPro
{
    public static class TMP_Compatibility
    {
        public enum AnchorPositions
        {
            TopLeft,
            Top,
            TopRight,
            Left,
            Center,
            Right,
            BottomLeft,
            Bottom,
            BottomRight,
            BaseLine
        }
    }
}
