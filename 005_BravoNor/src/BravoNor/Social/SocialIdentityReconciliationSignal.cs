using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// An identity conflict was resolved (SocialIdentityReconciliationStatus).
	/// </summary>
	public class SocialIdentityReconciliationSignal : Signal<SocialIdentityReconciliationStatus>
	{
	}
}
