/*
 * Wires a ScreenView's close-button signal to the view's animated Close when registered and
 * removes the listener when removed. Subclasses can override OnCloseButtonClicked to change what a
 * click does.
 */
using UnityEngine;

namespace IxlaRia
{
    public class ScreenMediator : strange.extensions.mediation.impl.Mediator
    {
        public ScreenView ScreenView { get; set; }

        public override void OnRegister()
        {
            // The view is taken from the same GameObject as the mediator.
            ScreenView = GetComponent<ScreenView>();
            ScreenView.OnCloseButtonClickedSignal.AddListener(OnCloseButtonClicked);
        }
        
        protected virtual void OnCloseButtonClicked()
        {
            ScreenView.Close();
        }

        public override void OnRemove()
        {
            ScreenView.OnCloseButtonClickedSignal.RemoveListener(OnCloseButtonClicked);
        }
    }
}
