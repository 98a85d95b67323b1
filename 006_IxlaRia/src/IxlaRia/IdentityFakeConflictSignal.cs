using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Cheat: reports a made-up persona conflict.
	/// </summary>
	public class IdentityFakeConflictSignal : Signal
	{
	}
}
