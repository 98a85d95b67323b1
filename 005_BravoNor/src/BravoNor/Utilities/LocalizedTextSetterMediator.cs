/*
 * Writes the translation of the view's Key into the view when the mediator registers and again on
 * each key change, unless an override is set.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Utilities
{
    public class LocalizedTextSetterMediator : Mediator
    {
        [Inject]
        public LocalizedTextSetter View { private get; set; }

        [Inject]
        public LocalizationMapper LocalizationMapper { private get; set; }

        public override void OnRegister()
        {
            UpdateViewTextFromKey();
            View.OnKeyChanged += UpdateViewTextFromKey;
        }

        public override void OnRemove()
        {
            if (null != View)
            {
                View.OnKeyChanged -= UpdateViewTextFromKey;
            }
        }

        /// <summary>
        /// View.SetText sets IsTextOverrideSet itself, so after this runs the flag stays true until
        /// the next SetKey clears it.
        /// </summary>
        void UpdateViewTextFromKey()
        {
            if (!View.IsTextOverrideSet)
            {
                // A null or empty key gives empty text without calling the mapper.
                var translatedText = string.IsNullOrEmpty(View.Key) ? string.Empty : LocalizationMapper.TranslateString(View.Key);
                View.SetText(translatedText);
            }
        }
    }
}
