using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
	/// <summary>
	/// The player now plays as another identity.
	/// </summary>
	public class IdentityChangedSignal : Signal
	{
	}
}
