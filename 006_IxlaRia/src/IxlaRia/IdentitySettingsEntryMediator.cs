/*
 * Wires one settings row to IdentitySettingsController, mapping its four buttons to Facebook and
 * Google Play sign-in and sign-out. It also listens for the start of a sign-in and for a
 * successful sign-out, and each of these leads to the controller rebuilding the rows. After a
 * Facebook sign-in, the rebuild waits until user data has been fetched. OnRemove takes off the
 * listeners added in OnRegister.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
    public class IdentitySettingsEntryMediator : Mediator
    {
        // MARK:- Views
        [Inject]
        public IdentitySettingsEntryView View     { get; set; }

        // MARK:- Controllers and Managers
        [Inject]
        public IdentitySettingsController Controller   { get; set; }

        // MARK:- Signals

        [Inject]
        public StartedLoginToSecondaryAuthenticatorSignal StartedLoginToSecondaryAuthenticatorSignal {	get; set; }

        [Inject]
        public LoginToSecondaryAuthenticatorSuccessfulSignal LoginToSecondaryAuthenticatorSuccessfulSignal    { get; set; }

        [Inject]
        public LogoutFomSecondaryAuthenticatorSuccessfulSignal LogoutFomSecondaryAuthenticatorSuccessfulSignal    { get; set; }

        [Inject]
        public UserDataFetchForSecondaryAuthenticatorSuccessSignal
            UserDataFetchForSecondaryAuthenticatorSuccessSignal
        { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();

            View.OnLoginFacebookButtonPressedSignal.AddListener(OnLoginFacebookButtonClicked);
            View.OnLogoutFacebookButtonPressedSignal.AddListener(OnLogoutFacebookButtonClicked);

            View.OnLoginGooglePlayButtonPressedSignal.AddListener(OnLoginGooglePlusButtonClicked);
            View.OnLogoutGooglePlayButtonPressedSignal.AddListener(OnLogoutGooglePlusButtonClicked);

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

        void AddSecondaryAuthenticatorStateChangeSignals()
        {
            StartedLoginToSecondaryAuthenticatorSignal.AddListener(AddLoginSignals);   
            // A sign-out refreshes straight away, with no wait for further data.
            LogoutFomSecondaryAuthenticatorSuccessfulSignal.AddListener(RefereshSettingsScreenUI);
        }

        void RemoveSecondaryAuthenticatorStateChangeSignals()
        {
            StartedLoginToSecondaryAuthenticatorSignal.RemoveListener(AddLoginSignals);
            LogoutFomSecondaryAuthenticatorSuccessfulSignal.RemoveListener(RefereshSettingsScreenUI);
        }

        void AddLoginSignals(string authenticatorType)
        {
            // This is a one-shot listener, dropped after the next success, and the authenticator
            // type captured here decides how the refresh happens. Every row's mediator adds one,
            // so with both rows present a single success refreshes once per row.
            LoginToSecondaryAuthenticatorSuccessfulSignal.AddOnce(() =>
            {
                // Facebook waits for a further one-shot signal, the user-data fetch, before
                // refreshing; every other type refreshes at once.
                if(authenticatorType.Equals(AuthenticatorKeys.FACEBOOK))
                {
                    UserDataFetchForSecondaryAuthenticatorSuccessSignal.AddOnce(RefereshSettingsScreenUI);
                }
                else
                {
                    RefereshSettingsScreenUI();
                }
            });
        }

        void RefereshSettingsScreenUI()
        {
            // Destroys every row, including the one this mediator belongs to, and builds new ones.
            Controller.RefreshIdentitySettingsScreen();
        }

        public override void OnRemove()
        {
            RemoveSecondaryAuthenticatorStateChangeSignals();
            View.OnLoginFacebookButtonPressedSignal.RemoveListener(OnLoginFacebookButtonClicked);
            View.OnLogoutFacebookButtonPressedSignal.RemoveListener(OnLogoutFacebookButtonClicked);
            View.OnLoginGooglePlayButtonPressedSignal.RemoveListener(OnLoginGooglePlusButtonClicked);
            View.OnLogoutGooglePlayButtonPressedSignal.RemoveListener(OnLogoutGooglePlusButtonClicked);
            base.OnRemove();
        }
    }
}
