/*
 * Drives the sign-up and code-verification screen. It loads the login view, keeps the registration
 * data from the first step, and turns user actions into dispatched signals. It also shows
 * progress, success and errors on the view. LoadAndShowSignUpView must run before any method that
 * touches the view, because the view reference stays null until then. InitiateEmailRegistration
 * stores the email that ResendAuthCode and InitiateCodeVerification later copy into their
 * payloads, and a separate cheat-settable string is returned as the registration error.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.mediation.api;
using BravoNor.Engine.Utilities;


namespace IxlaRia
{
	public class IxlaRiaDrateDorLoginViewController: IDrateDorLoginController
	{
		[Inject]
		public IScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public ILocalizer Localizer { private get; set; }

		[Inject]
		public LoginToDrateDorWithCodeSignal LoginToDrateDorWithCodeSignal {private get;set;}

		[Inject]
		public InitiateDrateDorRegistrationSignal InitiateDrateDorRegistrationSignal{private get;set;}

		[Inject]
		public DrateDorRegistrationCompleteSignal DrateDorRegistrationCompleteSignal{private get;set;}

		[Inject]
		public ResendDrateDorAuthorizeCodeSignal ResendDrateDorAuthorizeCodeSignal{private get;set;}

		[Inject]
		public ShowDrateDorCreatedViewSignal ShowDrateDorCreatedViewSignal{private get;set;}
		
		[Inject]
		public IRoutineRunner CoroutineRunner {private get;set;}

		DrateDorLoginView LoginView = null;
		DrateDorRegistrationData RegistrationData;
		string CheatRegistrationResponse;

		[PostConstruct]
		public void init()
		{
			// Starts from the default data, so an email read before InitiateEmailRegistration is
			// the default value's email.
			RegistrationData = default(DrateDorRegistrationData);
			CheatRegistrationResponse = string.Empty;
		}

		~ IxlaRiaDrateDorLoginViewController()
		{
			LoginView = null;
			CheatRegistrationResponse = null;
		}
		public void LoadAndShowSignUpView()
		{
			// Keeps the loaded view, which the awaiting, success, resend, complete and error
			// methods all write to.
			LoginView = (DrateDorLoginView)ScreenLoader.LoadView<DrateDorLoginView>(GlobalValues.DRATEDORLOGIN_MENU_PREFAB_PATH, null);
			LoginView.InitializeView();
		}
		public void AwaitingVerficationResponse()
		{
			LoginView.AwaitingVerificationResponse(Localizer.GetLocalizedStringSafe(GlobalValues.VerifyingDrateDorAndAuthCode));
		}

		public void EmailSignUpSuccess()
		{
			LoginView.VerificationSuccess();
		}

		public void ResendAuthCode()
		{
			DrateDorRegistrationResendCodeData data = new DrateDorRegistrationResendCodeData();
			data.UserEmail = RegistrationData.UserEmail;
			ResendDrateDorAuthorizeCodeSignal.Dispatch(data);
		}
		public void ResendAuthCodeSuccess()
		{
			LoginView.AuthCodeSent();
		}

		public void DrateDorRegistrationComplete()
		{
			LoginView.Close();
			ShowDrateDorCreatedViewSignal.Dispatch();
		}

		public void InitiateEmailRegistration(DrateDorRegistrationData registrationData)
		{
			// Stored so that later resend and code-verification payloads carry the same email.
			RegistrationData = registrationData;
			InitiateDrateDorRegistrationSignal.Dispatch(registrationData);
		}

		public void HandleError(DrateDorErrors error)
		{
			LoginView.ShowError(Localizer.GetLocalizedStringSafe(error.GetDescription()));
		}

		public void InitiateCodeVerification(DrateDorLoginWithCodeData codeData)
		{
			// The caller's code payload is changed in place: its email is overwritten with the one
			// from registration.
			codeData.UserEmail = RegistrationData.UserEmail;
			LoginToDrateDorWithCodeSignal.Dispatch(codeData);
		}

		public void CheatSetRegistrationResponse(string cheatErrorResponse)
		{
			CheatRegistrationResponse = cheatErrorResponse;
		}

		public string GetRegistrationError()
		{
			return CheatRegistrationResponse;
		}
	}
}
