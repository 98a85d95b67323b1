/*
 * When the font provider reports a valid language, Start picks the first OverridesList entry whose
 * Language equals the locale's language code and restyles the text on this object. Font size,
 * offset, line spacing and font style are applied in that order. Each helper looks for a
 * TextMeshProUGUI first and then a TextMeshPro, and font style also falls back to UI Text. Nothing
 * changes when no entry matches.
 */
using TMPro;
using System;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using BravoNor.Common;

namespace BravoNor.Utilities
{
    public class LocalizedTextStyleOverwritter : View
    {
        /// <summary>
        /// Listed entries are scanned in order, so if two entries share a language only the first
        /// one counts.
        /// </summary>
        public List<LocalizedTextStyleItem> OverridesList = new List<LocalizedTextStyleItem>();

        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }

        [Inject]
        public LocalizedFontProvider LocalizedFontProvider { private get; set; }

        protected override void Start()
        {
            if (LocalizedFontProvider.IsValidLanguage())
            {
                SetTextStyles();
            }
        }

        private void SetTextStyles()
        {
            var activeLanguage = LocaleProvider.GetLanguageCode();
            LocalizedTextStyleItem textLanguageItem = null;

            // The comparison is exact string equality, so a code that differs only in case does
            // not match.
            foreach (var textLanguageStyleItem in OverridesList)
            {
                if (textLanguageStyleItem.Language == activeLanguage)
                {
                    textLanguageItem = textLanguageStyleItem;
                    break;
                }
            }

            if (textLanguageItem == null) { return; }

            // Set font size
            SetFontSize(textLanguageItem);

            // Set offset
            SetOffset(textLanguageItem);

            // Set line spacing
            SetLineSpacing(textLanguageItem);

            // Set font style
            SetFontStyle(textLanguageItem);
        }

        private void SetFontStyle(LocalizedTextStyleItem textStyle)
        {
            // TextMeshProUGUI, font styles

            var textMesh = GetComponent<TextMeshProUGUI>();

            // The else branch is also taken when a TextMeshProUGUI exists but OverwriteFontStyle
            // is off. The later checks then fail on that same flag, so nothing is changed.
            if (textMesh && textStyle.OverwriteFontStyle)
            {
                var bold = textStyle.Bold ? 1 : 0;
                var italic = textStyle.Italics ? 2 : 0;
                var underline = textStyle.Underline ? 4 : 0;
                var lowercase = textStyle.Lowercase ? 8 : 0;
                var uppercase = textStyle.Uppercase ? 16 : 0;
                var smallCaps = textStyle.Smallcaps ? 32 : 0;
                var strike = textStyle.Strikethrough ? 64 : 0;

                // Each flag adds its own power of two, so the sum combines them bitwise. For
                // example, Bold with Underline gives 1 + 4 = 5, and no flags give 0.
                var overrideStyle = (FontStyles)(bold + italic + underline + lowercase + uppercase + smallCaps + strike);

                textMesh.fontStyle = overrideStyle;
                textMesh.UpdateMeshPadding();
            }

            // TextMeshPro, font styles

            else
            {
                var textMeshPro = GetComponent<TextMeshPro>();

                if (textMeshPro && textStyle.OverwriteFontStyle)
                {
                    var bold = textStyle.Bold ? 1 : 0;
                    var italic = textStyle.Italics ? 2 : 0;
                    var underline = textStyle.Underline ? 4 : 0;
                    var lowercase = textStyle.Lowercase ? 8 : 0;
                    var uppercase = textStyle.Uppercase ? 16 : 0;
                    var smallCaps = textStyle.Smallcaps ? 32 : 0;
                    var strike = textStyle.Strikethrough ? 64 : 0;

                    var overrideStyle = (FontStyles)(bold + italic + underline + lowercase + uppercase + smallCaps + strike);

                    textMeshPro.fontStyle = overrideStyle;
                    textMeshPro.UpdateMeshPadding();
                }
                else
                {
                    //Text, font styles

                    var textComponent = GetComponent<UnityEngine.UI.Text>();

                    if (textComponent && textStyle.OverwriteFontStyle)
                    {
                        var bold = textStyle.Bold ? 1 : 0;
                        var italic = textStyle.Italics ? 2 : 0;
                        
                        // UI Text supports only bold and italic, so the sum runs from 0 to 3, with
                        // both flags giving 3. The other flags are ignored here.
                        var overrideStyle = (UnityEngine.FontStyle)(bold + italic);

                        textComponent.fontStyle = overrideStyle;
                    }
                }
            }
        }

        private void SetFontSize(LocalizedTextStyleItem textStyle)
        {
            // TextMeshProUGUI, font size

            var textMesh = GetComponent<TextMeshProUGUI>();

            // A size of zero or less means no override, and the component keeps its current size
            // and auto-sizing.
            if (textMesh && textStyle.FontSize > 0)
            {
                // Auto-sizing is switched off first, because otherwise TextMeshPro would pick its
                // own size and the assigned value would not hold.
                textMesh.enableAutoSizing = false;
                textMesh.fontSize = textStyle.FontSize;
                textMesh.UpdateMeshPadding();
            }


            // TextMeshPro, font size

            else
            {
                var textMeshPro = GetComponent<TextMeshPro>();

                if (textMeshPro && textStyle.FontSize > 0)
                {
                    textMeshPro.enableAutoSizing = false;
                    textMeshPro.fontSize = textStyle.FontSize;
                    textMeshPro.UpdateMeshPadding();
                }
            }
        }

        private void SetLineSpacing(LocalizedTextStyleItem textStyle)
        {
            // TextMeshProUGUI, line spacing

            var textMesh = GetComponent<TextMeshProUGUI>();

            if (textMesh)
            {
                // Any nonzero value is applied, including negative spacing; only exactly 0 means
                // leave it unchanged.
                if (textStyle.LineSpacing > 0 || textStyle.LineSpacing < 0)
                {
                    textMesh.lineSpacing = textStyle.LineSpacing;
                    textMesh.UpdateMeshPadding();
                    // Returning here stops a TextMeshPro on the same object from also being set.
                    return;
                }

            }

            // TextMeshPro, line spacing

            var textMeshPro = GetComponent<TextMeshPro>();

            if (textMeshPro)
            {
                if (textStyle.LineSpacing > 0 || textStyle.LineSpacing < 0)
                {
                    textMeshPro.lineSpacing = textStyle.LineSpacing;
                    textMeshPro.UpdateMeshPadding();
                }
            }
        }

        private void SetOffset(LocalizedTextStyleItem textStyle)
        {
            // An offset counts only if one of its axes is beyond float.Epsilon.
            if (Math.Abs(textStyle.OffsetX) > float.Epsilon || Math.Abs(textStyle.OffsetY) > float.Epsilon)
            {
                var transform = GetComponent<Transform>();

                if (transform != null)
                {
                    // The offset is added to the current local position rather than replacing it,
                    // and z is kept.
                    transform.localPosition = transform.localPosition + new Vector3(textStyle.OffsetX, textStyle.OffsetY, 0);
                }
            }
        }

    }
}
