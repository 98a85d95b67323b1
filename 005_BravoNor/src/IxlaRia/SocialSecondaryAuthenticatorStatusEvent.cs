/*
 * Names the stages a secondary social authenticator reports: login started, success, failure,
 * logout.
 */
namespace IxlaRia
{
    public enum SocialSecondaryAuthenticatorStatusEvent
    {
        LoginStarted,
        Success,
        Fail,
        Logout
    }
}
