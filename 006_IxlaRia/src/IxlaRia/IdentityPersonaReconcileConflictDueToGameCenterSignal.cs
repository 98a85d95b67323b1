using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// A Game Center login brought a persona conflict to settle.
	/// </summary>
	public class IdentityPersonaReconcileConflictDueToGameCenterSignal : Signal
	{
	}
}
