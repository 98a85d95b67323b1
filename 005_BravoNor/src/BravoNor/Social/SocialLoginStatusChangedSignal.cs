using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The login status changed (SocialLoginStatus).
	/// </summary>
	public class SocialLoginStatusChangedSignal : Signal<SocialLoginStatus>
	{
	}
}
