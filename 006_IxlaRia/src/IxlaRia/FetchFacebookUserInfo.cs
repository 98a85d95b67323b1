/*
 * Requests the Facebook user's info only when already logged in, and on success dispatches both
 * the Facebook-specific and the generic secondary-authenticator success signals; when not logged
 * in the command ends at once and dispatches nothing.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class FetchFacebookUserInfoSignal : Signal
	{
	}

	public class FetchFacebookUserInfoCommand : Command
	{
		[Inject]
		public FetchFacebookUserInfoSucceededSignal FetchFacebookUserInfoSucceeded { get; set; }

		[Inject]
		public UserDataFetchForSecondaryAuthenticatorSuccessSignal UserDataFetchForSecondaryAuthenticatorSuccessSignal { get; set; }

		[Inject]
		public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

		public override void Execute()
		{
			// only fetch when the user is logged in
			if (IxlaRiaWrapper.IsFacebookLoggedIn())
			{
				Retain();
				IxlaRiaWrapper.RequestFacebookUserInfo(FacebookUserInfoFetchedCallback);
			}
		}

		public void FacebookUserInfoFetchedCallback(Carrot.Command command)
		{
			// A failed fetch dispatches nothing, but Release still runs so the retained command
			// ends.
			if (command.IsSuccess)
			{
				FetchFacebookUserInfoSucceeded.Dispatch();
				UserDataFetchForSecondaryAuthenticatorSuccessSignal.Dispatch();
			}

			Release();
		}
	}
}
