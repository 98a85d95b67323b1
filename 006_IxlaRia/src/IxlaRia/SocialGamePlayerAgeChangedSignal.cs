using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The player's age group changed outside the framework.
	/// </summary>
	public class SocialGamePlayerAgeChangedSignal : Signal
	{
	}
}
