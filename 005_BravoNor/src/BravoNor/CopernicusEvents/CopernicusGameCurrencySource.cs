namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Where a change to the player's holdings came from.
	/// </summary>
	public enum CopernicusGameCurrencySource
	{
		OpenedPack,
		PvEWin,
		PvELoss,
		PvPCasualWin,
		PvPCasualLoss,
		PvPRankedWin,
		PvPRankedLoss
	}
}
