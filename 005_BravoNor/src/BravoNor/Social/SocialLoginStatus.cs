namespace BravoNor.Social
{
	/// <summary>
	/// Where a login to a secondary authenticator, and the identity conflict it may bring, stands.
	/// </summary>
	public enum SocialLoginStatus
	{
		LaunchedExternalAuthenticator,
		ExternalAuthenticatorFailedOrClosed,
		UserLoggedInPotentialConflicts,
		UserLoggedInNoConflictsFound,
		IdentityConflictResolutionScreenShown,
		ConflictResolvedRestartNeeded,
		ConflictResolvedNoRestartNeeded
	}
}
