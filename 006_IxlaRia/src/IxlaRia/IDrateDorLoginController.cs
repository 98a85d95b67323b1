/*
 * Contract for the sign-up and code-verification flow: it takes registration and code data,
 * reports each stage, handles DrateDorErrors, and accepts a cheat registration response.
 */
namespace IxlaRia
{
	public interface IDrateDorLoginController
	{
		void LoadAndShowSignUpView();
		void AwaitingVerficationResponse();
		void EmailSignUpSuccess();
		void DrateDorRegistrationComplete();
		void ResendAuthCode();
		void ResendAuthCodeSuccess();
		void InitiateEmailRegistration(DrateDorRegistrationData registrationData);
		void InitiateCodeVerification(DrateDorLoginWithCodeData codeData);
		void HandleError(DrateDorErrors error);
		void CheatSetRegistrationResponse(string cheatErrorResponse);
		string GetRegistrationError();
	}
}
