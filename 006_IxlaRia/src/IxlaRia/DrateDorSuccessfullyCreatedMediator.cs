/*
 * Attaches a handler to the success view's claim-gift signal in OnRegister and detaches the same
 * handler in OnRemove. The listener therefore exists only while the mediator is registered.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace IxlaRia
{
    public class DrateDorSuccessfullyCreatedMediator : ScreenMediator
    {
        [Inject]
        public DrateDorSuccessfullyCreatedView View { private get; set; }

        [Inject]
        public IDrateDorRegistrationSuccessfulController DrateDorRegistrationSuccessfulController { private get; set; }
        
        
        public override void OnRegister()
        {
            base.OnRegister();
            View.OnClaimGiftButtonClickedSignal.AddListener(OnClaimGiftButtonClicked);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnClaimGiftButtonClickedSignal.RemoveListener(OnClaimGiftButtonClicked);
        }

        private void OnClaimGiftButtonClicked()
        {
        
        }
    }
}
