/*
 * Starts both Facebook fetches, user info then friends info; the user fetch requests nothing
 * unless Facebook is logged in.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class StartFetchFacebookInfoSignal : Signal
	{
	}

	public class StartFetchFacebookInfoCommand : Command
	{
		[Inject]
		public FetchFacebookUserInfoSignal FetchFacebookUserInfo { get; set; }

		[Inject]
		public FetchFacebookFriendsInfoSignal FetchFacebookFriendsInfo { get; set; }

		public override void Execute()
		{
			FetchFacebookUserInfo.Dispatch();
			FetchFacebookFriendsInfo.Dispatch();
		}
	}
}
