using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// The game restarted softly; the social flow starts again from the age gate.
	/// </summary>
	public class SocialSoftRestartStartedSignal : Signal
	{
	}
}
