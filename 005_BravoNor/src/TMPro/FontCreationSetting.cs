/*
 * Serializable struct of plain fields for font asset creation: source path, sizes, padding, atlas
 * dimensions, style, render and packing modes, and kerning; most modes are stored as ints.
 */
using System;
using UnityEngine;

#pragma warning disable 0414 // Disabled a few warning messages related to serialization which are not used in this script but might be get used in the future.

namespace TMPro
{
    [System.Serializable]
    public struct FontCreationSetting
    {
        public string fontSourcePath;
        public int fontSizingMode;
        public int fontSize;
        public int fontPadding;
        public int fontPackingMode;
        public int fontAtlasWidth;
        public int fontAtlasHeight;
        public int fontCharacterSet;
        public int fontStyle;
        public float fontStlyeModifier;
        public int fontRenderMode;
        public bool fontKerning;
    }
}
