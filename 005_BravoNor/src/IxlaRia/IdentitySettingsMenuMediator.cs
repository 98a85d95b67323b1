/*
 * Screen mediator for the identity settings menu, with its view and the settings controller
 * injected; registration and removal are left to ScreenMediator.
 */
namespace IxlaRia
{
    public class IdentitySettingsMenuMediator : ScreenMediator
    {
        #region Class Properties
        [Inject]
        public IdentitySettingsMenuView View
        {
            get;
            set;
        }
        [Inject]
        public IdentitySettingsController Controller
        {
            get;
            set;
        }
        #endregion
        #region Class Methods

        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }

        #endregion
    }
}
