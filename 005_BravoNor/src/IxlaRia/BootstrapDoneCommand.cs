using UnityEngine;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Every Signal that causes this command to execute must be bound as executing this command within an sequence via .InSequence()
    /// </summary>
    public class BootstrapDoneSignal : Signal
    {
        public BootstrapDoneSignal()
            : base()
        {
        }
    }

    /// <summary>
    /// Follow-up work once a bootstrap flow succeeds. It clears the connecting flag first, then
    /// starts invite, friend and presence work and caches the identity.
    /// </summary>
    public class BootstrapDoneCommand : Command
    {
        public BootstrapDoneCommand()
            : base()
        {
        }

        [Inject]
        public FriendsFetchInvitesSignal FriendsFetchInvitesSignal { get; set; }

        [Inject]
        public FriendsFetchWithPresenceSubscribeSignal FriendsFetchWithPresenceSubscribeSignal { get; set; }

        [Inject]
        public FetchFacebookUserInfoSignal FetchFacebookUserInfo { get; set; }

        [Inject]
        public FetchFacebookFriendsInfoSignal FetchFacebookFriendsInfo { get; set; }

        [Inject]
        public PresenceBroadcastSignal PresenceBroadcastSignal { get; set; }

        // This command only gets dispatched in bootstrap flows and in a sequence. We need to update the controller here.
        [Inject]
        public BootstrapController Controller { get; set; }

        [Inject]
        public CachePlayerIdentitySignal CachePlayerIdentitySignal { get; set; }

        public override void Execute()
        {

            // Cleared first, so the flag is already false when the commands behind the signals
            // below run.
            Controller.OnBootstrapFlowComplete();

            // Even though these signals return data to us, this is more godo for testing so we can mock in returns
            FriendsFetchInvitesSignal.Dispatch();

            FriendsFetchWithPresenceSubscribeSignal.Dispatch();

            // First thing we should do is set ourselves as online.
            // This is a little hacky as we should categorize 'online' as presences to pass (presence1).
            PresenceBroadcastSignal.Dispatch(UserPresenceStandardStatusID.Online);

            // If the identity has Facebook linked, we should dispatch the FetchFacebookInfo signals.
            IxlaRiaWrapper.Instance.HandleFBStateChange(IxlaRiaWrapper.Instance.NimbleFacebook.GetState());

            // Cache the player's identity
            CachePlayerIdentitySignal.Dispatch();

            // FriendsAndInvitesFetched is set only if the network reports OK at this moment;
            // otherwise it is left unchanged.
            if (IxlaRiaWrapper.Instance.NimbleNetworkWrapper.GetNetworkStatus() == NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK) {
                IxlaRiaWrapper.Instance.ServiceStatus.FriendsAndInvitesFetched = true;
            }
        }
    }
}
