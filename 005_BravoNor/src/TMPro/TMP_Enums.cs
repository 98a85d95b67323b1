namespace TMPro
{
    /// <summary>
    /// Types of Character entries to determine if it is to be treated as a character or sprite.
    /// </summary>
    public enum TMP_CharacterType { Character, Sprite }

    /// <summary>
    /// Supported text alignment options.
    /// </summary>
    public enum TextAlignmentOptions
    {
        /// <summary>
        /// Values come in rows of four: Left, Center, Right, Justified. For example, BottomRight =
        /// 10 is row 10 / 4 = 2 (Bottom) and column 10 % 4 = 2 (Right). Keep the numbering
        /// unchanged.
        /// </summary>
        TopLeft = 0,
        Top = 1,
        TopRight = 2,
        TopJustified = 3,
        Left = 4,
        Center = 5,
        Right = 6,
        Justified = 7,
        BottomLeft = 8,
        Bottom = 9,
        BottomRight = 10,
        BottomJustified = 11,
        BaselineLeft = 12,
        Baseline = 13,
        BaselineRight = 14,
        BaselineJustified = 15,
        MidlineLeft = 16,
        Midline = 17,
        MidlineRight = 18,
        MidlineJustified = 19
    }

    /// <summary>
    /// Pixels is declared first, so it is the default unit.
    /// </summary>
    public enum TagUnits { Pixels, FontUnits, Percentage }

    /// <summary>
    /// Modes available to handle text overflows when such is not handled by other enabled components.
    /// </summary>
    public enum TextOverflowModes { Overflow, Ellipsis, Masking, Truncate, ScrollRect, Page }

    /// <summary>
    /// Mask offset modes for sliding
    /// </summary>
    public enum MaskingOffsetMode { Percentage, Pixel }

    /// <summary>
    /// Supported masking modes for hardware clipping
    /// </summary>
    public enum MaskingTypes { MaskOff, MaskHard, MaskSoft }

    /// <summary>
    /// Text Container anchor positions.
    /// </summary>
    public enum TextContainerAnchors { TopLeft, Top, TopRight, Left, Middle, Right, BottomLeft, Bottom, BottomRight, Custom }

    /// <summary>
    /// Processing is zero, so an event that was never set reads as still processing.
    /// </summary>
    public enum Compute_DistanceTransform_EventTypes { Processing, Completed }

    /// <summary>
    /// Each style is a single bit, so styles combine with |. For example, Bold | Italic = 3, and
    /// Normal = 0 means no style is set.
    /// </summary>
    public enum FontStyles
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        LowerCase = 8,
        UpperCase = 16,
        SmallCaps = 32,
        Strikethrough = 64,
        Superscript = 128,
        Subscript = 256
    }
}
