using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Settles the persona conflict: the payload is the persona to keep.
	/// </summary>
	public class IdentityResolveConflictSignal : Signal<string>
	{
	}
}
