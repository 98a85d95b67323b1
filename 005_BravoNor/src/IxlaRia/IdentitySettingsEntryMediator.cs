/*
 * Connects one settings row to the shared IdentitySettingsController: each button signal from the
 * row calls the matching controller login or logout method. It also listens for
 * secondary-authenticator status events and rebuilds the whole settings list when a service logs
 * out or signs in. For a Facebook sign-in, the rebuild waits for the user data fetch to succeed.
 * Listeners are added in OnRegister and removed in OnRemove.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
    public class IdentitySettingsEntryMediator : Mediator
    {
        #region Class Properties
        [Inject]
        public IdentitySettingsEntryView View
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
        [Inject]
        public UserDataFetchForSecondaryAuthenticatorSuccessSignal UserDataFetchForSecondaryAuthenticatorSuccessSignal
        {
            get;
            set;
        }
        [Inject]
        public SocialSecondaryAuthenticatorStatusEventSignal SocialSecondaryAuthenticatorStatusEventSignal
        {
            get;
            set;
        }
#endregion
#region Class Methods
/// <summary>
/// Each row has its own mediator, so all three subscribe, and one status event reaches every one of
/// them.
/// </summary>
public override void OnRegister()
        {
            base.OnRegister();
            View.OnLoginFacebookButtonPressedSignal.AddListener(OnLoginFacebookButtonClicked);
            View.OnLogoutFacebookButtonPressedSignal.AddListener(OnLogoutFacebookButtonClicked);
            View.OnLoginGooglePlayButtonPressedSignal.AddListener(OnLoginGooglePlusButtonClicked);
            View.OnLogoutGooglePlayButtonPressedSignal.AddListener(OnLogoutGooglePlusButtonClicked);
            View.OnDrateDorLoginButtonPressedSignal.AddListener(OnDrateDorLoginButtonClicked);
            View.OnDrateDorLogoutButtonPressedSignal.AddListener(OnDrateDorLogoutButtonClicked);
            AddSecondaryAuthenticatorStateChangeSignals();
        }

        private void OnLoginFacebookButtonClicked()
        {
            Controller.LoginFacebook();
        }

        private void OnLogoutFacebookButtonClicked()
        {
            Controller.LogoutFacebook();
        }

        private void OnLoginGooglePlusButtonClicked()
        {
            Controller.LoginGooglePlay();
        }

        private void OnLogoutGooglePlusButtonClicked()
        {
            Controller.LogoutGooglePlay();
        }

        private void OnDrateDorLoginButtonClicked()
        {
            Controller.LoginToDrateDor();
        }

        private void OnDrateDorLogoutButtonClicked()
        {
            Controller.LogoutOfDrateDor();
        }

        private void AddSecondaryAuthenticatorStateChangeSignals()
        {
            SocialSecondaryAuthenticatorStatusEventSignal.AddListener(OnAuthenticatorStatusEvent);
        }

        private void RemoveSecondaryAuthenticatorStateChangeSignals()
        {
            SocialSecondaryAuthenticatorStatusEventSignal.RemoveListener(OnAuthenticatorStatusEvent);
        }

        private void OnAuthenticatorStatusEvent(SocialSecondaryAuthenticatorStatusParams eventParams)
        {
            // Logout rebuilds the list at once; statuses other than Logout and Success are
            // ignored.
            if (eventParams.Status == SocialSecondaryAuthenticatorStatusEvent.Logout)
            {
                RefreshSettingsScreenUI();
            }
            else if (eventParams.Status == SocialSecondaryAuthenticatorStatusEvent.Success)
            {
                // AddOnce registers a listener that fires on the next fetch-success dispatch and
                // is then removed; each Facebook Success adds one such listener.
                if (eventParams.Authenticator == AuthenticatorKeys.FACEBOOK)
                {
                    //Even though Facebook login is completed, we wait for FriendsList Update to contain Facebook picture and name
                    //as UserDataFetchForSecondaryAuthenticatorSuccessSignal will not be dispatched in this case
                    UserDataFetchForSecondaryAuthenticatorSuccessSignal.AddOnce(RefreshSettingsScreenUI);
                }
                else
                {
                    RefreshSettingsScreenUI();
                }
            }
        }

        private void RefreshSettingsScreenUI()
        {
            // The rebuild destroys and recreates every row, including the one this mediator
            // serves.
            Controller.RefreshIdentitySettingsScreen();
        }

        public override void OnRemove()
        {
            // The status listener comes off first, so a row being torn down stops reacting to
            // status events.
            RemoveSecondaryAuthenticatorStateChangeSignals();
            View.OnLoginFacebookButtonPressedSignal.RemoveListener(OnLoginFacebookButtonClicked);
            View.OnLogoutFacebookButtonPressedSignal.RemoveListener(OnLogoutFacebookButtonClicked);
            View.OnLoginGooglePlayButtonPressedSignal.RemoveListener(OnLoginGooglePlusButtonClicked);
            View.OnLogoutGooglePlayButtonPressedSignal.RemoveListener(OnLogoutGooglePlusButtonClicked);
            base.OnRemove();
        }

        #endregion
    }
}
