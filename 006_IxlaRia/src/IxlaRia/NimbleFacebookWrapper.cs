/*
 * Wraps the NimbleBridge Facebook and Facebook connector components behind NimbleFacebook. The
 * constructor fetches both components and registers the caller's state-changed callback, keeping
 * the returned listener so the finalizer can remove it. Login, logout, friend and user info
 * requests forward to the Facebook component with the caller's callback. ConnectToFB hands an
 * access token to the connector component.
 */
using System.Collections.Generic;

namespace IxlaRia
{
    public class NimbleFacebookWrapper : NimbleFacebook
    {
        /// <summary>
        /// Static, so one value is shared by every instance and outlives any single wrapper.
        /// </summary>
        public static bool isLoggedIn = false;

        readonly NimbleBridge_Facebook2 WrappedFacebookService;
        readonly NimbleBridge_FacebookConnectorService WrappedFacebookConnectorService;

        NimbleBridge_Facebook2.StateChangedListener fbConnectionStateChangedListener;

        public NimbleFacebookWrapper(NimbleBridge_Facebook2.StateChangedCallback fbStateChangedCallback)
        {
            WrappedFacebookService = NimbleBridge_Facebook2.GetComponent();
            WrappedFacebookConnectorService = NimbleBridge_FacebookConnectorService.GetComponent();
            fbConnectionStateChangedListener =  WrappedFacebookService.AddStateChangedListener(fbStateChangedCallback);
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the wrapper, at no fixed time, so the
        /// listener stays registered until then.
        /// </summary>
        ~NimbleFacebookWrapper()
        {
            WrappedFacebookService.RemoveStateChangedListener(fbConnectionStateChangedListener);
        }
        public void Login(string[] permissions, NimbleBridge_Facebook2.RequestCallback requestCallback)
        {
            WrappedFacebookService.Login(permissions, requestCallback);
        }

        public void Logout()
        {
            WrappedFacebookService.Logout();
        }

        public void RequestFriendsInfo(Dictionary<string, string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback)
        {
            WrappedFacebookService.RequestFriends(dict, requestCallback);
        }

        public void RequestUserInfo(Dictionary<string,string> dict, NimbleBridge_Facebook2.RequestCallback requestCallback)
        {
            WrappedFacebookService.RequestUserInfo(dict, requestCallback);
        }

        public void ConnectToFB(string accessToken)
        {
            WrappedFacebookConnectorService.Connect(accessToken);
        }

        public string GetAccessToken()
        {
            return WrappedFacebookService.GetAccessToken();
        }

        public NimbleBridge_Facebook2.State GetState()
        {
            return IxlaRiaUtilities.GetState(WrappedFacebookService);
        }
    }
}
