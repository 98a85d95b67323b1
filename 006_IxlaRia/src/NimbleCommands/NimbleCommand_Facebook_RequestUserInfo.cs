/*
 * Fetches the logged-in player's Facebook id, name and picture, and stores them in static fields
 * on IxlaRiaUser. Success or failure is reported from the response callback. Nothing is requested
 * unless the login command has already set isLoggedIn.
 */
using System.Collections.Generic;

using Carrot;
using IxlaRia;
using UnityEngine;
using UnityEngine.Serialization;
using SimpleJSON;

namespace NimbleCommands
{	
	/// <summary>
	/// Nimble command request Facebook user info.
	/// </summary>
	public class NimbleCommand_Facebook_RequestUserInfo : NimbleCommand
	{
		public NimbleCommand_Facebook_RequestUserInfo () : base()
		{
		}
		
		protected override void StartCommand()
		{
			RequestUserInfo();
		}
		
		#region Nimble_Facebook
		
		/// <summary>
		/// RequestUserInfo for FB
		/// </summary>
		public void RequestUserInfo () {
			// Fails right away when the static login flag is unset.
			if(NimbleFacebookWrapper.isLoggedIn) {
				IxlaRiaLog.Log("=> Attempting to fetch information of the player. The user is logged in.");

				// "picture" is requested so that the nested picture URL read in the callback is
				// present.
				Dictionary<string, string> @params = new Dictionary<string, string>{{"fields", "id,name,picture"}};
				NimbleFacebook.RequestUserInfo(@params, FBUserInfoCallback);
			}
			else {
				IxlaRiaLog.LogError("=> Need to log into FB first to be able to fetch information about player's profile");
				status = CommandStatus.Fail;
				OnDone();
			}
		}

		void FBUserInfoCallback (JSONNode data, NimbleBridge_Error error)
		{
			if (error != null && !error.IsNull())
			{
				IxlaRiaLog.LogError("=> Error fetching info from Facebook");
				status = CommandStatus.Fail;
				OnDone();
			}
			else
			{
				IxlaRiaLog.Log("=> Successfully fetched user info from Facebook");
				
				// A null payload with no error still fails the command.
				if(data != null) {
					IxlaRiaUser.StaticPlayerFBName = data["name"].Value;
					// The URL sits under picture → data → url in the response.
					IxlaRiaUser.StaticPlayerFBPicUrl = data["picture"]["data"]["url"].Value;
					IxlaRiaUser.StaticPlayerFBId = data["id"].Value;

					IxlaRiaLog.Log ("=> Player Name: "+IxlaRiaUser.StaticPlayerFBName+", picture URL: "+IxlaRiaUser.StaticPlayerFBPicUrl+", FB ID: "+IxlaRiaUser.StaticPlayerFBId );
					
					status = CommandStatus.Success;
					OnDone();
                }
                else
                {
					IxlaRiaLog.LogError("=> Something wrong with the processing of fetched data");
					status = CommandStatus.Fail;
					OnDone();
				}
			}
		}
		
		#endregion
	}
}
