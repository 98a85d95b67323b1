namespace BravoNor.Social
{
	/// <summary>
	/// How an identity conflict was resolved: whether the game has to restart with another persona.
	/// </summary>
	public enum SocialIdentityReconciliationStatus
	{
		ConflictResolvedRestartNeeded,
		ConflictResolvedNoRestartNeeded
	}
}
