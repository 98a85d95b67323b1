namespace IxlaRia
{
	/// <summary>
	/// A conflicting identity with the game's data: when it last played (Unix seconds, then a
	/// readable date) and how many cards it collected.
	/// </summary>
	public class GameIdentityData : IdentityData
	{
		public GameIdentityData(int index, string personaId)
			: base(index, personaId)
		{
		}

		public GameIdentityData(int index, string personaId, string lastPlayed, string cardsCollected)
			: base(index, personaId)
		{
			this.lastPlayed = lastPlayed;
			this.cardsCollected = cardsCollected;
		}

		private GameIdentityData(GameIdentityData other)
			: base(other)
		{
		}

		public override IdentityData Clone()
		{
			return new GameIdentityData(this);
		}
	}
}
