/*
 * Signs the local user into Google Play through Unity's Social API, dispatching start, success or
 * failure signals keyed by AuthenticatorKeys.GOOGLE_PLAY. On success it requests a server auth
 * code, stores it in a static JSON node and connects the Nimble Google service, whose callback
 * reads that node back.
 */
using GooglePlayGames.BasicApi;
using static NimbleBridge_GoogleConnectorService;
using SimpleJSON;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.SocialPlatforms;

using	SPCSocial = UnityEngine.Social;
using	SPCCSocial = UnityEngine.Social;
using	AChievement	= UnityEngine.SocialPlatforms.IAchievement;
using	AchievementDescription = UnityEngine.SocialPlatforms.IAchievementDescription;

namespace IxlaRia
{
	public class GoogleSignInSignal : Signal
	{
		//starts taking player to secondary authenticator
	}

	public class GoogleSignInCommand : Command
	{
		[Inject]
		public StartedLoginToSecondaryAuthenticatorSignal StartedLoginToSecondaryAuthenticatorSignal { private get; set; }

		[Inject]
		public LoginToSecondaryAuthenticatorFailedSignal LoginToSecondaryAuthenticatorFailedSignal { private get; set; }

		[Inject]
		public LoginToSecondaryAuthenticatorSuccessfulSignal LoginToSecondaryAuthenticatorSuccessfulSignal { private get; set; }

		/// <summary>
		/// Static and shared by all instances so the static ServerAuthCodeCallback can reach the
		/// latest token; created once, after which only its serverAuthCode value changes.
		/// </summary>
		static JSONNode ConnectorData = null;

		public override void Execute()
		{
			Debug.Log("GoogleSignInCommand: execute");
			Retain();
			StartedLoginToSecondaryAuthenticatorSignal.Dispatch(AuthenticatorKeys.GOOGLE_PLAY);
			SPCSocial.localUser.Authenticate(OnAuthenticateComplete);
		}



		private void OnAuthenticateComplete(bool success)
        {
			Debug.Log("GoogleSignInCommand:"+success);

            if (success)
            {
				LoginToSecondaryAuthenticatorSuccessfulSignal.Dispatch(AuthenticatorKeys.GOOGLE_PLAY);
				var gpgPlatform = SPCSocial.Active as GooglePlayGames.PlayGamesPlatform;
				
				if (gpgPlatform != null)
				{
					// The callback uses only static state, so it does not depend on this command
					// instance, which Release ends right after the request is issued.
					gpgPlatform.GetServerAuthCode(
						(CommonStatusCodes status, string token) => 
						{
							IxlaRiaLog.Log("ServerAuthCodeCallback Code: "+status.ToString());

							if (status == CommonStatusCodes.Success || status == CommonStatusCodes.SuccessCached)
							{
								if (ConnectorData==null)
									ConnectorData = JSON.Parse("{\"serverAuthCode\":\"\"}");

								// Stored before Connect because Connect's callback hands
								// ConnectorData back.
								ConnectorData["serverAuthCode"] = token;
								
								IxlaRiaWrapper.Instance.NimbleGoogleServiceWrapper.Connect(ServerAuthCodeCallback);

							}
						}
					);
				}
            }
            else
            {
				LoginToSecondaryAuthenticatorFailedSignal.Dispatch(AuthenticatorKeys.GOOGLE_PLAY);
            }
			Release();
        }

		/// <summary>
		/// Connect's callback: answers the service's request with the stored token node and a
		/// default error object, skipping a null callback.
		/// </summary>
		static void ServerAuthCodeCallback(string serverClientId, RequestCallback callback)
		{
			IxlaRiaLog.Log("ServerAuthCodeCallback : "+serverClientId+" callback: "+callback);
			if (callback!=null)
			{
				callback( ConnectorData, NimbleErrorUtilities.CreateDefaultError());
			}
		}
	}
}
