namespace BravoNor.Identity
{
	/// <summary>
	/// A conflicting persona's progress: when it last played (Unix seconds) and how many cards it
	/// collected.
	/// </summary>
	public class IdentityDataSetEntry
	{
		public int Index;
		public string PersonaID;
		public string LastPlayed;
		public string CardsCollected;
	}
}
