using strange.extensions.signal.impl;

namespace BravoNor.UI
{
	/// <summary>
	/// The player tapped something still locked.
	/// </summary>
	public class LockedItemSignal : Signal
	{
	}
}
