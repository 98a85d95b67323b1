/*
 * Card screen view with a localized header label and a pack image for the preview.
 */
using BravoNor.DeckEditor;
using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Store
{
    public class PackPreviewScreenView : CardScreenView
    {
        public LocalizedTextSetter HeaderLabel;
        public Image PackImage;
    }
}
