/*
 * Asks the service to resend the registration code to an email and reports the outcome to the
 * login controller. Execute retains the command and starts the request. The callback maps a
 * failure description to a DrateDorErrors value or tells the controller the resend succeeded, then
 * releases the command.
 */
using SimpleJSON;
using strange.extensions.command.impl;
using System;

namespace IxlaRia
{
    public class ResendDrateDorAuthorizeCodeCommand : Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { private get; set; }

        [Inject]
        public DrateDorRegistrationResendCodeData DrateDorRegistrationResendCodeData { private get; set; }

        [Inject]
        public IDrateDorLoginController DrateDorLoginController { private get; set; }

        public override void Execute()
        {
            Retain();
            // Retain keeps the command alive after Execute returns, until the callback's Release.
            IxlaRiaWrapper.ResendUserRegistrationCode(DrateDorRegistrationResendCodeData.UserEmail, ResendCodeRequestCallback);
        }

        void ResendCodeRequestCallback(JSONNode data, NimbleBridge_Error error)
        {
            if (error != null && !error.IsNull())
            {
                // The raw reason is turned into a description before matching.
                // "INVALID_EMAIL_ADDRESS" maps to EMAIL_ADDRESS_NOT_REGISTERED.
                String errorDescription = IxlaRiaUtilities.GetErrorDescriptionFromNimbleErrorReason(error.GetReason());
                IxlaRiaLog.Log("=> ResendUserRegistrationCode failed with error code: " + error.GetCode() + " Reason: " + errorDescription);
                // Only two descriptions are mapped. Others show the default error.
                switch (errorDescription)
                {
                    case "Invalid email format.":
                        DrateDorLoginController.HandleError(DrateDorErrors.EMAIL_INVALID);
                        break;
                    case "INVALID_EMAIL_ADDRESS":
                        DrateDorLoginController.HandleError(DrateDorErrors.EMAIL_ADDRESS_NOT_REGISTERED);
                        break;
                    default:
                        IxlaRiaLog.LogError("=> Not sure how to handle the error!");
                        DrateDorLoginController.HandleError(DrateDorErrors.DEFAULT);
                        break;
                }
                
            }
            else
            {
                // The reply data is only logged; a null node adds nothing to the log line.
                var eaEmailUserId = data == null ? null : data.ToString(string.Empty);
                IxlaRiaLog.Log("=> ResendDrateDorAuthorizeCodeCommand returned success with data: " + eaEmailUserId);
                DrateDorLoginController.ResendAuthCodeSuccess();
            }
            //Release the command and prepare it for garbage collection
            Release();
        }
    }
}
