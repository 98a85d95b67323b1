namespace IxlaRia
{
	/// <summary>
	/// Where a friend challenge stands.
	/// </summary>
	public enum ChallengeStatus
	{
		None,
		Preparing,
		ChallengeSent,
		ChallengeReceived,
		ChallengeAccepted,
		ChallengeDeclined,
		ChallengeCanceled
	}
}
