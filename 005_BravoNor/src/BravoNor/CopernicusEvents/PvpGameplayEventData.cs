using BravoNor.Engine;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// What is reported of a PvP game.
	/// </summary>
	public class PvpGameplayEventData
	{
		public string PvpMatchId;
		public PvpMode PvpGameMode;
		public int? NumDuplicatePlays;
		public int LifetimePvpGames;
	}
}
