using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The player chose an account to log in with; the payload names its authenticator.
	/// </summary>
	public class SocialAccountSelectionSignal : Signal<string>
	{
	}
}
