/*
 * Handles the list screen's load button: it asks the controller to open the confirmation dialog
 * and then closes the list screen. If the confirmation fails to load, the controller has already
 * closed the list before this close runs.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
    public class IdentityReconciliationMenuMediator : ScreenMediator
    {
        // MARK:- Views
        [Inject]
        public IdentityReconciliationMenuView View     { get; set; }

        // MARK:- Controllers and Managers

        [Inject]
        public IdentityReconciliationController Controller   { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnLoadProfileButtonPressedSignal.AddListener(OnLoadProfileButtonClicked);
        }

        private void OnLoadProfileButtonClicked()
        {
            Controller.DisplayConfirmationDialog();
            View.Close();
        }

        public override void OnRemove()
        {
            View.OnLoadProfileButtonPressedSignal.RemoveListener(OnLoadProfileButtonClicked);
            base.OnRemove();
        }
    }
}
