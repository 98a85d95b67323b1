/*
 * Game Center login states: logged out, logging in, logged in, or cancelled.
 */
namespace IxlaRia
{
	public enum GameCenterLoginStatus
	{
		LoggedOut,
		LoggingIn,
		LoggedIn,
		LoginCancelled
	}
}
