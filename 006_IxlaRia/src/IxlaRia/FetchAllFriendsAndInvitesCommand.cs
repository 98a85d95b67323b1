/*
 * Finishes only after several social-data fetches report back. Execute retains the command,
 * subscribes to the fetched signals, then dispatches InitiateRefetchOfSocialDataSignal. Each
 * handler unsubscribes itself and increments a counter held by the command. When the counter
 * reaches the required number, all screen views are closed, the success signal goes out through
 * the ixlaRia interface, and the command is released.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class FetchAllFriendsAndInvitesCommand : Command
    {
        /// <summary>
        /// Both counters are per instance. NUMBER_OF_CALLBACKS_NEEDED starts at 3 (invites,
        /// anonymous friends, Facebook friends) and drops to 2 when Facebook is not logged in.
        /// </summary>
        private int CallbackCount = 0;
        private int NUMBER_OF_CALLBACKS_NEEDED = 3;
        
        [Inject]
        public InitiateRefetchOfSocialDataSignal InitiateRefetchOfSocialDataSignal { get; set; }
        
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        [Inject]
        public IScreenLoader ScreenLoader { get; set; }

        public override void Execute()
        {
            // Retain keeps the command alive after Execute returns, and the Release in the
            // completion check ends it. Listeners are attached before the dispatch so that
            // callbacks raised during Dispatch are still counted.
            Retain();
            PrepareForFriendsAndInvitesSuccessSignal();
            InitiateRefetchOfSocialDataSignal.Dispatch();
        }

        private void PrepareForFriendsAndInvitesSuccessSignal()
        {
            IxlaRiaWrapper.Instance.ixlaRiaInterface.
                GetSignal<OnInvitesFetchedSignal>().AddListener(OnInvitesFetched);
            IxlaRiaWrapper.Instance.ixlaRiaInterface.
                GetSignal<OnAnonymousFriendsFetchedSignal>().AddListener(OnAnonymousFriendsFetched);
            
            if (IxlaRiaWrapper.Instance.NimbleFacebook.GetState() == NimbleBridge_Facebook2.State.LoggedIn)
            {
                IxlaRiaWrapper.Instance.ixlaRiaInterface.
                    GetSignal<OnFacebookFriendsFetchedSignal>().AddListener(OnFacebookFriendsFetched);
            }
            else
            {
                NUMBER_OF_CALLBACKS_NEEDED--;
            }
        }

        private void OnInvitesFetched()
        {
            IxlaRiaLog.Log("=> Fetched invites");
            IxlaRiaWrapper.Instance.ixlaRiaInterface.GetSignal<OnInvitesFetchedSignal>().RemoveListener(OnInvitesFetched);
            CallbackCount++;
            CheckIfAllCallbacksHaveBeenReceived();
        }
        
        private void OnAnonymousFriendsFetched()
        {
            IxlaRiaLog.Log("=> Fetched anonymous friends");
            IxlaRiaWrapper.Instance.ixlaRiaInterface.GetSignal<OnAnonymousFriendsFetchedSignal>().RemoveListener(OnAnonymousFriendsFetched);
            CallbackCount++;
            CheckIfAllCallbacksHaveBeenReceived();
        }

        private void OnFacebookFriendsFetched()
        {
            IxlaRiaLog.Log("=> Fetched Facebook friends");
            IxlaRiaWrapper.Instance.ixlaRiaInterface.GetSignal<OnFacebookFriendsFetchedSignal>().RemoveListener(OnFacebookFriendsFetched);
            CallbackCount++;
            CheckIfAllCallbacksHaveBeenReceived();
        }

        /// <summary>
        /// Completion uses equality. For example, with Facebook logged out the target is 2: invites
        /// bring the count to 1, then anonymous friends bring it to 2 and trigger completion.
        /// </summary>
        private void CheckIfAllCallbacksHaveBeenReceived()
        {
            if (CallbackCount == NUMBER_OF_CALLBACKS_NEEDED)
            {
                ScreenLoader.CloseAllScreenViews();
                IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignal<OnSuccessfullyAddedFriendsAndInvitesToDatabaseSignal>();
                Release();
            }
        }
    }
}
