/*
 * Starts an email registration and maps the asynchronous reply onto the login controller. Execute
 * retains the command and reads the controller's registration error once into
 * cheatRegistrationError. In a debug build with CarrotCheatManager present and that string
 * non-empty, no request is sent. Instead, a coroutine waits one second and calls
 * RegistrationRequestCallback with nulls, which maps the stored string as if the service had
 * returned it. Otherwise the registration request is sent and the controller is told a reply is
 * pending. Both paths end in the callback, which releases the command.
 */
using Carrot;
using SimpleJSON;
using strange.extensions.command.impl;
using System;
using System.Collections;
using UnityEngine;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
    public class InitiateDrateDorRegistrationCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { private get; set; }

        [Inject]
        public IDrateDorLoginController DrateDorLoginController { private get; set; }

        [Inject]
        public DrateDorRegistrationData RegistrationData { private get; set; }

        [Inject]
        public IRoutineRunner CoroutineRunner { private get; set; }

        /// <summary>
        /// Holds the test error text between Execute and the callback so both make the same choice.
        /// An empty value means a real request is sent.
        /// </summary>
        String cheatRegistrationError = string.Empty;

        public override void Execute()
        {
            Retain();
            cheatRegistrationError = DrateDorLoginController.GetRegistrationError();
            // All three conditions must hold. A release build always takes the request path, even
            // when the string is set.
            if (Debug.isDebugBuild && SingletonMonoBehaviour<CarrotCheatManager>.Exists && !string.IsNullOrEmpty(cheatRegistrationError))
            {
                CoroutineRunner.StartCoroutine(CallRegistrationResponseAfterDelay());
            }
            else
            {
                //pass in blank values for the user's language and country code as we don't support these features yet
                IxlaRiaWrapper.RegisterDrateDor(RegistrationData.UserEmail, RegistrationData.UserDob, String.Empty, String.Empty, RegistrationRequestCallback);
                DrateDorLoginController.AwaitingVerficationResponse();
            }
        }

        private void RegistrationRequestCallback(JSONNode data, NimbleBridge_Error error)
        {
            // Repeats the check from Execute, and in this branch data and error are never read.
            // The controller's test response is then set to an empty string. Example:
            // "USER_UNDERAGE" shows USER_UNDERAGE, while any text that HandleErrorResponses does
            // not list shows DEFAULT.
            if (Debug.isDebugBuild && SingletonMonoBehaviour<CarrotCheatManager>.Exists && !string.IsNullOrEmpty(cheatRegistrationError))
            {
                HandleErrorResponses(cheatRegistrationError);
                DrateDorLoginController.CheatSetRegistrationResponse(String.Empty);
                Release();
                // Returns early so the Release at the end of the method is not reached a second
                // time.
                return;
            }

            if (error != null && !error.IsNull())
            {
                // The raw reason is turned into a description before matching, and the reason and
                // code only go to the log.
                String errorDescription = IxlaRiaUtilities.GetErrorDescriptionFromNimbleErrorReason(error.GetReason());
                HandleErrorResponses(errorDescription);
                IxlaRiaLog.Log("=> RegisterDrateDor failed with error code: " + error.GetCode() + " Reason: " + error.GetReason() + "Error_Description: " + errorDescription);
            }
            else
            {
                // The node's string conversion decides emptiness, and a null or empty result logs
                // an empty string.
                var accountDataString = string.IsNullOrEmpty(data) ? string.Empty : data.ToString(string.Empty);

                IxlaRiaLog.Log("=> DrateDor Registeration Success with Data: " + accountDataString);

                // No signal is dispatched here; only the controller is told of success. The
                // code-login command, by contrast, dispatches a completion signal.
                DrateDorLoginController.EmailSignUpSuccess();
            }
            //Release the command and prepare it for garbage collection
            Release();
        }

        /// <summary>
        /// Maps the service's error text exactly. Unmatched text is logged and shown as the default
        /// error.
        /// </summary>
        private void HandleErrorResponses(String errorDescription)
        {
            switch (errorDescription)
            {
                case "REQUIRE_CODE":
                    DrateDorLoginController.HandleError(DrateDorErrors.EMAIL_ALREADY_SENT);
                    break;
                case "REQUIRE_PASSWORD_OR_CODE":
                    DrateDorLoginController.HandleError(DrateDorErrors.EMAIL_ALREADY_REGISTERED);
                    break;
                case "TOO_MANY_ATTEMPTS":
                    DrateDorLoginController.HandleError(DrateDorErrors.TOO_MANY_ATTEMPTS);
                    break;
                case "Invalid email format.":
                    DrateDorLoginController.HandleError(DrateDorErrors.EMAIL_INVALID);
                    break;
                case "USER_UNDERAGE":
                    DrateDorLoginController.HandleError(DrateDorErrors.USER_UNDERAGE);
                    break;
                case "Invalid date format.":
                    DrateDorLoginController.HandleError(DrateDorErrors.INVALID_DATE);
                    break;
                case "UNKNOWN_LANGUAGE_CODE":
                    DrateDorLoginController.HandleError(DrateDorErrors.UNKNOWN_LANGUAGE_CODE);
                    break;
                case "INVALID_COUNTRY":
                    DrateDorLoginController.HandleError(DrateDorErrors.INVALID_COUNTRY);
                    break;
                default:
                    IxlaRiaLog.LogError("=> Not sure how to handle the error!");
                    DrateDorLoginController.HandleError(DrateDorErrors.DEFAULT);
                    break;
            }
        }

        private IEnumerator CallRegistrationResponseAfterDelay()
        {
            // Waits one second on the routine runner before running the callback, so the test path
            // also replies after Execute has returned.
            yield return new WaitForSeconds(1);
            // Both arguments are null, and the callback's test check returns before either is
            // read.
            RegistrationRequestCallback(null, null);
        }
    }
}
