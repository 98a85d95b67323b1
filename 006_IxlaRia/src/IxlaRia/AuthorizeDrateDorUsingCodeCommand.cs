/*
 * Sends an email address and authorization code to the login service and turns the asynchronous
 * reply into controller calls. Execute retains the command, starts the request with
 * AuthorizeAccountRequestCallback as the reply handler, then tells the login controller it is
 * waiting for verification. On failure the error reason is turned into a description and matched
 * to a DrateDorErrors value. On success the submitted email is stored on IxlaRiaUser and
 * DrateDorRegistrationCompleteSignal is dispatched. The callback releases the command on both
 * paths.
 */
using SimpleJSON;
using strange.extensions.command.impl;
using System;

namespace IxlaRia
{
    public class AuthorizeDrateDorUsingCodeCommand : Command
    {
        [Inject]
        public IxlaRiaUser IxlaRiaUser { private get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { private get; set; }

        [Inject]
        public DrateDorLoginWithCodeData DrateDorLoginWithCodeData { private get; set; }

        [Inject]
        public DrateDorRegistrationCompleteSignal DrateDorRegistrationCompleteSignal { private get; set; }

        [Inject]
        public IDrateDorLoginController DrateDorLoginController { private get; set; }

        public override void Execute()
        {
            //hold the reference of the command to ensure it doesn't get garbage collected
            Retain();
            // Execute returns before the reply arrives, and the Retain above keeps the command
            // alive until the callback's Release.
            IxlaRiaWrapper.LoginToDrateDorWithCode(DrateDorLoginWithCodeData.UserEmail, DrateDorLoginWithCodeData.AuthCode, AuthorizeAccountRequestCallback);
            DrateDorLoginController.AwaitingVerficationResponse();
        }

        private void AuthorizeAccountRequestCallback(JSONNode data, NimbleBridge_Error error)
        {
            if (error != null && !error.IsNull())
            {
                // Matching below uses this description, not the raw reason or code, which only go
                // to the log.
                String errorDescription = IxlaRiaUtilities.GetErrorDescriptionFromNimbleErrorReason(error.GetReason());
                IxlaRiaLog.Log("=> LoginToDrateDorWithCode failed with error code: " + error.GetCode() + " Reason: " + error.GetReason()+"Error_Description: "+ errorDescription);
                // Matching is exact on the description string. Any other text falls to the default
                // error.
                switch (errorDescription)
                {
                    case "sig is invalid":
                        DrateDorLoginController.HandleError(DrateDorErrors.SIGNATURE_PARAMETER_INVALID);
                        break;
                    case "INVALID_CODE":
                        DrateDorLoginController.HandleError(DrateDorErrors.INVALID_CODE);
                        break;
                    case "Invalid email format.":
                        DrateDorLoginController.HandleError(DrateDorErrors.EMAIL_INVALID);
                        break;
                    case "user_status is invalid":
                        DrateDorLoginController.HandleError(DrateDorErrors.USER_STATUS_INVALID);
                        break;
                    default:
                        IxlaRiaLog.LogError("=> Not sure how to handle the error!");
                        DrateDorLoginController.HandleError(DrateDorErrors.DEFAULT);
                        break;
                }
                
            }
            else
            {

                // The node's string conversion decides emptiness. A null or empty result logs an
                // empty string instead of the rendered node.
                var accountDataString = string.IsNullOrEmpty(data) ? string.Empty : data.ToString(string.Empty);

                IxlaRiaLog.Log("=> LoginToDrateDorWithCode Success with Data: " + accountDataString);
                // The email comes from the injected request data, not from the reply, so it is the
                // address that was submitted.
                IxlaRiaUser.PlayerEAEmailId = DrateDorLoginWithCodeData.UserEmail;

                // DrateDorBinder binds this signal to DrateDorRegistrationCompleteCommand, which
                // tells the login controller that registration is done.
                DrateDorRegistrationCompleteSignal.Dispatch();
            }

            //Release the command and prepare it for garbage collection
            Release();
        }
    }
}
