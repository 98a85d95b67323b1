/*
 * Logs in to Facebook with the user_friends scope. On success it sets the static isLoggedIn flag
 * and passes the access token to ConnectToFB. The command finishes inside the login callback.
 */
using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;
using SimpleJSON;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command Facebook login.
	/// </summary>
	public class NimbleCommand_Facebook_Login : NimbleCommand
	{
		public NimbleCommand_Facebook_Login () : base() {
		}
		
		protected override void StartCommand()
		{
			Login();
		}
		
		#region Nimble_Facebook
		
		/// <summary>
		/// Login with FB
		/// </summary>
		public void Login () {
			IxlaRiaLog.Log("=> Attempting to log in to FB");
			
			string[] fbPermissionScope = {"user_friends"};
			
			NimbleFacebook.Login(fbPermissionScope , FBLoginRequestCallback);
		}
		
		/// <summary>
		/// FB login callback
		/// </summary>
		void FBLoginRequestCallback(JSONNode data, NimbleBridge_Error error) {
			// A non-null error whose IsNull() is true counts as success; only a real error fails
			// the command.
			if (error != null && !error.IsNull()) {
				IxlaRiaLog.LogError("=> Error logging into Facebook: "+error.GetReason() + ", Code: "+error.GetCode());
                status = CommandStatus.Fail;
                OnDone();
			}
			else {
				IxlaRiaLog.Log ("=> Successfully logged into Facebook");
				// Sets the static flag that the friends-info and user-info commands check before
				// they request anything.
				IxlaRia.NimbleFacebookWrapper.isLoggedIn = true;
				// Success is reported right after ConnectToFB is called, without waiting for any
				// result from it.
				NimbleFacebook.ConnectToFB(NimbleFacebook.GetAccessToken());
				status = CommandStatus.Success;
				OnDone();
			}
		}
		
		#endregion
	}
}
