namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// What is reported of a PvE game (the block count is kept here for every game).
	/// </summary>
	public class PveGameplayEventData
	{
		public string NodeId;
		public int NodeIndex;
		public string ProgressionId;
		public int? TimesBlocked;
		public int CurrentGemBalance;
		public int GemsEarned;
		public string PlayerDeckId;
		public int PreviousPlayerElo;
		public int NewPlayerElo;
		public int PlayerEloChange;
	}
}
