/*
 * Holds the email and auth-code login form. Awake turns four button clicks into Signals for the
 * mediator. The state methods write a message into MoreInfo and raise an Animator bool for the
 * matching stage. Every state method only ever sets its flag to true.
 */
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
    /// <summary>
    /// Exposes each button as a Signal so the mediator never touches Unity UI events directly.
    /// Animator flags set here are cleared by DrateDorAnimCallbacks.
    /// </summary>
    public class DrateDorLoginView : ScreenView, IDrateDorLogin
    {
        [SerializeField] 
        public Button RegisterEmailButton;

        [SerializeField] 
        public Button VerifyCodeButton;
        

        [SerializeField] 
        public Button ResendCodeButton;

        [SerializeField] 
        public Button EditEmailButton;
        
        [SerializeField] 
        public InputField Email;
        
        [SerializeField] 
        public InputField AuthCode;

        [SerializeField] 
        public TextMeshProUGUI MoreInfo;

        /// <summary>
        /// Field initializers create these signals before Awake runs, so they already exist when
        /// Awake binds them to the buttons and when the mediator adds listeners.
        /// </summary>
        public readonly Signal OnRegisterEmailButtonClickedSignal = new Signal();
        public readonly Signal OnVerifyCodeButtonClickedSignal = new Signal();
        public readonly Signal OnResendCodeButtonClickedSignal = new Signal();
        public readonly Signal OnEditEmailButtonClickedSignal = new Signal();

        protected override void Awake()
        {
            base.Awake();

            ViewUtils.BindSignalToButton(RegisterEmailButton, OnRegisterEmailButtonClickedSignal);
            ViewUtils.BindSignalToButton(VerifyCodeButton, OnVerifyCodeButtonClickedSignal);
            ViewUtils.BindSignalToButton(ResendCodeButton, OnResendCodeButtonClickedSignal);
            ViewUtils.BindSignalToButton(EditEmailButton, OnEditEmailButtonClickedSignal);
        }

        public void InitializeView()
        {
            
        }

        /// <summary>
        /// MoreInfo is updated before the Verifying flag is raised, so the label and the animation
        /// state change in the same call.
        /// </summary>
        public void AwaitingVerificationResponse(string message)
        {
            MoreInfo.text = message;
            Animator.SetBool("Verifying", true);
        }

        public void ShowError(string errorMessage)
        {
            MoreInfo.text = errorMessage;
            Animator.SetBool("Error", true);
        }
        

        public void ResetFromStart()
        {
            Animator.SetBool("Reset", true);
        }

        public void VerificationSuccess()
        {
            Animator.SetBool("Success", true);
        }

        /// <summary>
        /// AuthCode is emptied before CodeSent is raised, so an earlier code is not left in the
        /// field after a new one is sent.
        /// </summary>
        public void AuthCodeSent()
        {
            AuthCode.text = string.Empty;
            Animator.SetBool("CodeSent", true);
        }
    }
}
