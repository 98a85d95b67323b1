/*
 * Fetches the player's Facebook id, name and picture. The request is made only when the static
 * login flag is set; otherwise the command fails immediately. On a successful reply, the three
 * values are copied into static fields on IxlaRiaUser and the command reports Success. An error
 * reply or a null data node reports Fail. Every path ends in exactly one OnDone call.
 */
using System.Collections.Generic;

using Carrot;
using IxlaRia;
using SimpleJSON;
using Debug = UnityEngine.Debug;


namespace NimbleCommands
{
    public class NimbleCommand_Facebook_RequestUserInfo : NimbleCommand
    {
        protected override void StartCommand()
        {
            RequestUserInfo();
        }

        public void RequestUserInfo()
        {
            // Set by the login command's success callback. Without it, the command fails
            // immediately and no request is sent.
            if (NimbleFacebookWrapper.isLoggedIn)
            {
                IxlaRiaLog.Log("=> Attempting to fetch information of the player. The user is logged in.");
				// The fields parameter limits the reply to id, name and picture, which are the
				// only keys read in the callback.
				Dictionary<string,string> parameters = new Dictionary<string,string>{
					{ "fields", "id,name,picture" }
				};
				NimbleFacebook.RequestUserInfo(parameters, FBUserInfoCallback);
            }
            else
            {
                IxlaRiaLog.LogError("=> Need to log into FB first to be able to fetch information about player's profile");

                status = CommandStatus.Fail;
                OnDone();
            }
        }

        private void FBUserInfoCallback(JSONNode data, NimbleBridge_Error error)
        {
            // Failure requires a non-null error that does not report IsNull; any other error value
            // is treated as success.
            if (error != null && error.IsNull() == false)
            {
                IxlaRiaLog.LogError("=> Error fetching info from Facebook");
                status = CommandStatus.Fail;
                OnDone();
            }
            else
            {
                IxlaRiaLog.Log("=> Successfully fetched user info from Facebook");

                // A non-null node with missing keys still succeeds, with whatever Value those
                // lookups return.
                if (data != null)
                {
                    // Stored in static fields on IxlaRiaUser, overwriting any earlier values.
                    IxlaRiaUser.StaticPlayerFBName = data["name"].Value;
                    // The picture URL sits nested under picture, then data, then url in the reply.
                    IxlaRiaUser.StaticPlayerFBPicUrl = data["picture"]["data"]["url"].Value;
                    IxlaRiaUser.StaticPlayerFBId = data["id"].Value;
                    IxlaRiaLog.Log("=> Player Name: " + IxlaRiaUser.StaticPlayerFBName + ", picture URL: " + IxlaRiaUser.StaticPlayerFBPicUrl + ", FB ID: " + IxlaRiaUser.StaticPlayerFBId);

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
    }
}
