/*
 * Holds one serializable style override per language, matched exactly against the active language
 * code. A FontSize of zero or less, zero offsets or zero line spacing each leave that setting
 * unchanged, and the style flags apply only when OverwriteFontStyle is set.
 */
using System;

namespace BravoNor.Utilities
{
    [Serializable]
    public class LocalizedTextStyleItem
    {
        public string Language;
        public float FontSize;
        public float OffsetX;
        public float OffsetY;
        public float LineSpacing;
        public bool OverwriteFontStyle;
        public bool Bold;
        public bool Italics;
        public bool Underline;
        public bool Strikethrough;
        public bool Lowercase;
        public bool Uppercase;
        public bool Smallcaps;
    }
}
