namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Where the currency given at a game's end comes from, by the game's kind and result.
	/// </summary>
	public interface IEndGameGameCurrencySourceDecider
	{
		CopernicusGameCurrencySource? GetGameCurrencySource(bool wasGameWon, bool wasGameLost);
	}
}
