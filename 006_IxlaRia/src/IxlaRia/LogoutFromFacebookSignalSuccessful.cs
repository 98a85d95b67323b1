using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The player was logged out of Facebook.
	/// </summary>
	public class LogoutFromFacebookSignalSuccessful : Signal
	{
	}
}
