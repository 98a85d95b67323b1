/*
 * Logs a user in with email and password through IxlaRiaWrapper and turns the reply into either a
 * controller error or LoginToDrateDorSuceededSignal. Execute retains the command, starts the
 * request and returns. DrateDorLoginRequestCallback then maps a failure to a DrateDorErrors value
 * or dispatches the signal with the reply text, and releases the command.
 */
using SimpleJSON;
using strange.extensions.command.impl;
using System;

namespace IxlaRia
{
    public class LoginToDrateDorCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { private get; set; }

        [Inject]
        public DrateDorLoginWithPasswordData DrateDorLoginWithPasswordData { private get; set; }

        [Inject]
        public LoginToDrateDorSuceededSignal LoginToDrateDorSuceededSignal { private get; set; }

        [Inject]
        public IDrateDorLoginController DrateDorLoginController { private get; set; }

        
        public override void Execute()
        {
            //hold the reference of the command to ensure it doesn't get garbage collected
            Retain();
            IxlaRiaWrapper.LoginToDrateDor(DrateDorLoginWithPasswordData.UserEmail, DrateDorLoginWithPasswordData.AccountPassword, DrateDorLoginRequestCallback);
        }

        /// <summary>
        /// Handles the the response from trying to Login using NimbleDrateDor
        /// </summary>
        private void DrateDorLoginRequestCallback(JSONNode data, NimbleBridge_Error error)
        {
            if (error != null && !error.IsNull())
            {
                String errorDescription = IxlaRiaUtilities.GetErrorDescriptionFromNimbleErrorReason(error.GetReason());
                IxlaRiaLog.Log("=> LoginToDrateDor failed with error code: " + error.GetCode() + " Reason: " + errorDescription);
                // Matches the description text exactly. Here "code is invalid" maps to
                // INVALID_PASSWORD, while the code-login command matches "INVALID_CODE" instead.
                switch (errorDescription)
                {
                    case "sig is invalid":
                        DrateDorLoginController.HandleError(DrateDorErrors.SIGNATURE_PARAMETER_INVALID);
                        break;
                    case "code is invalid":
                        DrateDorLoginController.HandleError(DrateDorErrors.INVALID_PASSWORD);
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
                // A null node gives a null payload rather than an empty string, so listeners of
                // the succeeded signal receive null in that case.
                var eaEmailUserId = data == null ? null : data.ToString(string.Empty);
                // Listeners share this signal instance because DrateDorBinder binds it as a
                // singleton. No command is bound to it there.
                this.LoginToDrateDorSuceededSignal.Dispatch(eaEmailUserId);
            }
            //Release the command and prepare it for garbage collection
            Release();
        }
    }
}
