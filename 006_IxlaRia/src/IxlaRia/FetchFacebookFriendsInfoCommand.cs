/*
 * Requests Facebook friend info while a Facebook session is active and reports success through
 * FetchFacebookFriendsInfoSucceededSignal. When not logged in, Execute does nothing: it sends no
 * request, does not retain the command and dispatches no signal. When logged in, the command stays
 * retained until the callback runs. The callback dispatches only on success and releases the
 * command on either outcome.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
	public class FetchFacebookFriendsInfoSucceededSignal : strange.extensions.signal.impl.Signal
    {
    }

	public class FetchFacebookFriendsInfoSignal : strange.extensions.signal.impl.Signal
    {

    }

    //used to fetch fb friends via Fb GraphAPI
	public class FetchFacebookFriendsInfoCommand : Command
    {
        [Inject]
        public FetchFacebookFriendsInfoSucceededSignal FetchFacebookFriendsInfoSucceeded { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute()
        {
            if (IxlaRiaWrapper.IsFacebookLoggedIn())
            {
                //hold the reference of the command to ensure it doesn't get garbage collected
                Retain();
                IxlaRiaWrapper.RequestFacebookFriendsInfo(FacebookFriendsInfoFetchedCallback);
            }
        }

        public void FacebookFriendsInfoFetchedCallback(Carrot.Command command)
        {
            if (command.IsSuccess)
            {
                FetchFacebookFriendsInfoSucceeded.Dispatch();
            }

            Release();
        }
    }
}
