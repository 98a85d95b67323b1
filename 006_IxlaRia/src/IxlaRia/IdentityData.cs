namespace IxlaRia
{
	/// <summary>
	/// One of the identities a player can pick between when their personas conflict: the persona
	/// and what the game knows of its progress.
	/// </summary>
	public class IdentityData
	{
		public int index;
		public string personaID;
		public string displayName;
		public string cardsCollected;
		public string lastPlayed;
		public bool isDataCorrupt;

		public IdentityData(int index, string personaID)
		{
			this.index = index;
			this.personaID = personaID;
		}

		public IdentityData(IdentityData other)
		{
			index = other.index;
			personaID = other.personaID;
			displayName = other.displayName;
			cardsCollected = other.cardsCollected;
			lastPlayed = other.lastPlayed;
			isDataCorrupt = other.isDataCorrupt;
		}

		public virtual IdentityData Clone()
		{
			return new IdentityData(this);
		}

		public int GetIndex()
		{
			return index;
		}

		public string GetPersonaID()
		{
			return personaID;
		}

		public string GetDisplayName()
		{
			return displayName;
		}

		public string GetCardsCollected()
		{
			return cardsCollected;
		}

		public string GetLastPlayed()
		{
			return lastPlayed;
		}
	}
}
