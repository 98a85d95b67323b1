/*
 * Sends an email and sign-in code for verification and handles the reply. Execute retains the
 * command, issues the request with AuthorizeAccountRequestCallback as the reply handler, then
 * tells the login controller it is awaiting verification. On error the callback hands the error
 * text to the controller. On success it logs the reply, dispatches the registration-complete and
 * secondary-authenticator-success signals, and stores the email on the user. Both paths end in
 * Release.
 */
using System;
using strange.extensions.command.impl;
using Carrot;
using SimpleJSON;
using Command = strange.extensions.command.impl.Command;

namespace IxlaRia
{
	public class AuthorizeDrateDorUsingCodeCommand : Command
	{
		public AuthorizeDrateDorUsingCodeCommand ()
		{
		}

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { private get; set; }
		[Inject]
		public DrateDorLoginWithCodeData DrateDorLoginWithCodeData { private get; set; }
		[Inject]
		public DrateDorRegistrationCompleteSignal DrateDorRegistrationCompleteSignal { private get; set; }
		[Inject]
		public LoginToSecondaryAuthenticatorSuccessfulSignal LoginToSecondaryAuthenticatorSuccessfulSignal { private get; set; }
		[Inject]
		public IDrateDorLoginController DrateDorLoginController { private get; set; }
		[Inject]
		public IxlaRiaUser IxlaRiaUser { private get; set; }

		public override void Execute ()
		{
			// Keeps the command alive until the asynchronous reply arrives; it is paired with the
			// Release at the end of the callback.
			Retain ();

			IxlaRiaWrapper.LoginToDrateDorWithCode (DrateDorLoginWithCodeData.UserEmail, DrateDorLoginWithCodeData.AuthCode, AuthorizeAccountRequestCallback);

			DrateDorLoginController.AwaitingVerficationResponse ();
		}


		private void AuthorizeAccountRequestCallback (JSONNode data, NimbleBridge_Error error)
		{
			// An error object that reports IsNull is treated as success.
			if (error != null && !error.IsNull()) 
			{
				DrateDorLoginController.HandleErrorResponses (IxlaRiaUtilities.GetErrorDescriptionFromNimbleError (error));
			}
			else 
			{
				string response = String.IsNullOrEmpty (data) ? String.Empty : data.ToString (String.Empty);
				IxlaRiaLog.Log ("=> LoginToDrateDorWithCode Success with Data: " + response);

				DrateDorRegistrationCompleteSignal.Dispatch ();
				LoginToSecondaryAuthenticatorSuccessfulSignal.Dispatch (AuthenticatorKeys.EA_ACCOUNT);
				IxlaRiaUser.PlayerEAEmailId = DrateDorLoginWithCodeData.UserEmail;
			}

			Release ();
		}
	}
}
