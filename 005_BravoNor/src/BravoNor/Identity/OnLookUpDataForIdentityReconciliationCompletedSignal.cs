using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
	/// <summary>
	/// What the game knows of each conflicting persona.
	/// </summary>
	public class OnLookUpDataForIdentityReconciliationCompletedSignal : Signal<IdentityDataSet>
	{
	}
}
