/*
 * Gives localized text one way to reach whichever text component sits on the same GameObject, by
 * wrapping it in a SettableText. The wrapper is found lazily on first use and then cached. SetText
 * marks the text as overridden. SetKey clears that mark, stores the new key and then raises
 * OnKeyChanged, so a listener sees the new key with no override set.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.Utilities
{
    public class LocalizedTextSetter : View
    {
        public string Key;

        /// <summary>
        /// The first read runs the component search and caches the result; later reads reuse it,
        /// and the search throws if no supported component exists.
        /// </summary>
        private SettableText SettableText
        {
            get
            {
                if (SettableTextBackingField == null)
                {
                    FindSettableText();
                }
                return SettableTextBackingField;
            }
        }

        /// <summary>
        /// Starts as an empty delegate, so SetKey can invoke it even when nothing has subscribed.
        /// </summary>
        public Action OnKeyChanged = () => { };
        public bool IsTextOverrideSet { get; private set; }

        private SettableText SettableTextBackingField;

        /// <summary>
        /// Components are tried in a fixed priority: TaggedTextView, then TextMeshProUGUI, then
        /// TextMeshPro, then UI Text. The first one present wins.
        /// </summary>
        void FindSettableText()
        {
            var taggedTextView = GetComponent<TaggedTextView>();
            if (taggedTextView)
            {
                SettableTextBackingField = new TaggedTextViewSettableText(taggedTextView);
                return;
            }

            var textMesh = GetComponent<TextMeshProUGUI>();
            if (textMesh)
            {
                SettableTextBackingField = new TextMeshProUguiSettableText(textMesh);
                return;
            }

            var svnTextMesh = GetComponent<TextMeshPro>();
            if (svnTextMesh)
            {
                SettableTextBackingField = new TextMeshProSettableText(svnTextMesh);
                return;
            }

            var uiText = GetComponent<UnityEngine.UI.Text>();
            if (uiText)
            {
                SettableTextBackingField = new UnityTextSettableText(uiText);
                return;
            }

            throw new InvalidOperationException("No text based component found");
        }


        /// <summary>
        /// Reads the backing field rather than the property, so this does nothing until the wrapper
        /// has been found and never starts the search itself.
        /// </summary>
        public void ToggleAutoResize(bool isEnabled)
        {
            if (SettableTextBackingField == null)
            {
                return;
            }

            SettableTextBackingField.ToggleAutoResize(isEnabled);
        }

        public void SetText(string text)
        {
            SettableText.SetText(text);
            IsTextOverrideSet = true;
        }

        public void SetKey(string key)
        {
            IsTextOverrideSet = false;
            Key = key;
            OnKeyChanged();
        }
    }
}
