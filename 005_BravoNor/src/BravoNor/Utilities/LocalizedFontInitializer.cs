/*
 * Unity view that, on Start, passes its inspector-set ValidLanguages array to the injected
 * localized font provider's Init.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Utilities
{
    public class LocalizedFontInitializer : View
    {
        [Inject] public LocalizedFontProvider LocalizedFontProvider { private get; set; }
        public string[] ValidLanguages;

        protected override void Start()
        {
            LocalizedFontProvider.Init(ValidLanguages);
        }
    }
}
