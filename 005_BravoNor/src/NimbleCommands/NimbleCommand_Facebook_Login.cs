/*
 * Starts a Facebook login that requests the user_friends permission. On success, the callback sets
 * the static isLoggedIn flag, connects with the current access token, and reports Success. On
 * error, it logs the reason and code and reports Fail. The friends and user-info commands check
 * that flag before making any request.
 */
using Carrot;
using IxlaRia;
using Debug = UnityEngine.Debug;


namespace NimbleCommands
{
    public class NimbleCommand_Facebook_Login : NimbleCommand
    {
        protected override void StartCommand()
        {
            Login();
        }

        public void Login()
        {
            IxlaRiaLog.Log("=> Attempting to log in to FB");

            // The only permission requested; the friends request depends on it being granted.
            string[] permissions = { "user_friends" };
            NimbleFacebook.Login(permissions, FBLoginRequestCallback);
        }

        /// <summary>
        /// Pops up the permissions request and login dialog
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="error">Error.</param>
        private void FBLoginRequestCallback(SimpleJSON.JSONNode data, NimbleBridge_Error error)
        {
            // A null error and an error object whose IsNull is true both fall through to the
            // success branch.
            if (error != null && error.IsNull() == false)
            {
                IxlaRiaLog.LogError("=> Error logging into Facebook: " + error.GetReason() + ", Code: " + error.GetCode());
                status = CommandStatus.Fail;
                OnDone();
            }
            else
            {
                IxlaRiaLog.Log("=> Successfully logged into Facebook");

                // Static flag set before connecting; RequestUserInfo and RequestFriendsInfo refuse
                // to run while it is false.
                NimbleFacebookWrapper.isLoggedIn = true;
                NimbleFacebook.ConnectToFB(NimbleFacebook.GetAccessToken());

                status = CommandStatus.Success;
                OnDone();
            }
        }
    }
}
