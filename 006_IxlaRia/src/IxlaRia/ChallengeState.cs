namespace IxlaRia
{
	/// <summary>
	/// The current friend challenge: with whom, its id, its status and both players' game metadata.
	/// </summary>
	public class ChallengeState
	{
		public string ChallengeID;
		public string PersonaID;
		public ChallengeStatus Status;
		public string GameMetadataPlayer;
		public string GameMetadataOpponent;

		public override string ToString()
		{
			return "[ChallengeState: " + Status + " with " + PersonaID + ", id " + ChallengeID + "]";
		}
	}
}
