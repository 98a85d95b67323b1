using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Allows or forbids the identity reconciliation screen.
	/// </summary>
	public class IdentitySetReconciliationScreenAllowedSignal : Signal<bool>
	{
	}
}
