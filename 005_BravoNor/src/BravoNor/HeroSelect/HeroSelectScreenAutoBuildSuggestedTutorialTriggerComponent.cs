/*
 * Makes the tutorial trigger once the HeroSelectScreenView on the same GameObject raises its
 * refresh-suggested signal. The flag is set by the listener added in Awake and is never reset.
 */
using BravoNor.Tutorial;
using UnityEngine;

namespace BravoNor.HeroSelect
{
    public class HeroSelectScreenAutoBuildSuggestedTutorialTriggerComponent : TutorialTriggerComponent
    {
        private bool IsRefreshSuggested = false;

        public void Awake()
        {
            this.gameObject.GetComponent<HeroSelectScreenView>().OnRefreshSuggestedSignal.AddListener(() => { this.IsRefreshSuggested = true; });
        }

        public override bool ShouldTrigger()
        {
            return this.IsRefreshSuggested;
        }
    }
}
