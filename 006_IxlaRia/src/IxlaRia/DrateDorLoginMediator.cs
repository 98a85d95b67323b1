/*
 * Connects the login view's four button signals to the login controller. The register and verify
 * handlers copy text out of the view's input fields into new request objects and pass them on.
 * Resend forwards straight to the controller, and edit-email only rewinds the view. Button clicks
 * reach these handlers only after OnRegister has attached the listeners.
 */
using strange.extensions.mediation.impl;

namespace IxlaRia
{
    public class DrateDorLoginMediator : ScreenMediator
    {
        [Inject]
        public DrateDorLoginView View { private get; set; }

        [Inject]
        public IDrateDorLoginController DrateDorLoginController { private get; set; }
        
        [Inject]
        public InitiateDrateDorRegistrationSignal InitiateDrateDorRegistrationSignal { private get; set; }
        
        public override void OnRegister()
        {
            base.OnRegister();
            View.OnRegisterEmailButtonClickedSignal.AddListener(OnRegisterEmailButtonClicked);
            View.OnVerifyCodeButtonClickedSignal.AddListener(OnVerifyButtonClicked);
            View.OnResendCodeButtonClickedSignal.AddListener(OnResendButtonClicked);
            View.OnEditEmailButtonClickedSignal.AddListener(OnEditEmailButtonClicked);
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }

        private void OnRegisterEmailButtonClicked()
        {
            // The email text is passed on as typed, with no check made here.
            DrateDorRegistrationData drateDorRegistrationData = new DrateDorRegistrationData();
            drateDorRegistrationData.UserEmail = View.Email.text;

            // When a birth date is available, it is formatted as a four-digit year, two-digit
            // month and two-digit day joined by dashes before it is stored in UserDob.
            var birthDate = NimbleBridge_AgeCompliance.getBirthdate();
            if(birthDate != null)
            {
                var birthdateString = string.Format("{0:yyyy-MM-dd}", birthDate);
                IxlaRiaLog.Log("=> DrateDorLoginMediator date: " + birthdateString);
                drateDorRegistrationData.UserDob = birthdateString;
            }
            else
            {
                // With no birth date, a fixed placeholder string is sent instead, so UserDob is
                // never left unset.
                drateDorRegistrationData.UserDob = "1970-01-01";
            }

            DrateDorLoginController.InitiateEmailRegistration(drateDorRegistrationData);
        }

        private void OnVerifyButtonClicked()
        {
            // The auth code is forwarded exactly as entered, and any empty-field case is left to
            // the controller.
            DrateDorLoginWithCodeData drateDorLoginWithCodeData = new DrateDorLoginWithCodeData();
            drateDorLoginWithCodeData.AuthCode = View.AuthCode.text;
            
            DrateDorLoginController.InitiateCodeVerification(drateDorLoginWithCodeData);
        }
        
        private void OnResendButtonClicked()
        {
            DrateDorLoginController.ResendAuthCode();
        }
        
        /// <summary>
        /// Makes no controller call; it only raises the view's Reset animator flag.
        /// </summary>
        private void OnEditEmailButtonClicked()
        {
            View.ResetFromStart();
        }
    }
}
