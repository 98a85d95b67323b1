/*
 * Connects one list row to the reconciliation controller: a press on the row's accept button
 * passes that row's IdentityData to SetSelectedIdentity, which moves the highlight. The listener
 * is added on register and removed on remove.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
    public class IdentityReconciliationEntryMediator : Mediator
    {
        // MARK:- Views
        [Inject]
        public IdentityReconciliationEntryView View     { get; set; }

        // MARK:- Controllers and Managers
        [Inject]
        public IdentityReconciliationController Controller   { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnAcceptIdentityButtonPressedSignal.AddListener(OnAcceptIdentityButtonClicked);
        }

        private void OnAcceptIdentityButtonClicked()
        {
            Controller.SetSelectedIdentity(View.IdentityData);
        }

        public override void OnRemove()
        {
            View.OnAcceptIdentityButtonPressedSignal.RemoveListener(OnAcceptIdentityButtonClicked);
            base.OnRemove();
        }
    }
}
