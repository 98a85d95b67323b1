/*
 * Maps a match's kind and outcome to a game currency source for end-of-game currency reporting.
 * GetGameCurrencySource branches on MatchType.IsPvp, then for PvP on PvpModel.Mode, CASUAL or
 * RANKED, and within each case checks won before lost. Null comes back when neither flag is set,
 * or for a PvP mode other than casual or ranked.
 */
using BravoNor.Engine;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.CopernicusEvents
{
	public class EndGameGameCurrencySourceDecider : IEndGameGameCurrencySourceDecider
	{
		private readonly MatchType MatchType;
		private readonly PvpModel PvpModel;

		/// <summary>
		/// Both dependencies are fixed at construction, but PvpModel.Mode is read on each call, so
		/// the mode at call time decides the result.
		/// </summary>
		public EndGameGameCurrencySourceDecider(MatchType matchType, PvpModel pvpModel)
		{
			MatchType = matchType;
			PvpModel = pvpModel;
		}

		public CopernicusGameCurrencySource? GetGameCurrencySource(bool wasGameWon, bool wasGameLost)
		{
			CopernicusGameCurrencySource? gameCurrencySource;

			if (MatchType.IsPvp())
			{
				gameCurrencySource = GetPvpGameCurrencySource(wasGameWon, wasGameLost);
			}
			else
			{
				gameCurrencySource = GetPveGameCurrencySource(wasGameWon, wasGameLost);
			}

			return gameCurrencySource;
		}

		/// <summary>
		/// Any mode other than CASUAL or RANKED gives null, so no source is reported for it.
		/// </summary>
		private CopernicusGameCurrencySource? GetPvpGameCurrencySource(bool wasGameWon, bool wasGameLost)
		{
			bool isCasualPvpMatch = PvpModel.Mode == PvpMode.CASUAL;
			bool isRankedPvpMatch = PvpModel.Mode == PvpMode.RANKED;

			if (isCasualPvpMatch)
			{
				return GetCasualPvpGameCurrencySource(wasGameWon, wasGameLost);
			}

			if (isRankedPvpMatch)
			{
				return GetRankedPvpGameCurrencySource(wasGameWon, wasGameLost);
			}

			return null;
		}

		private CopernicusGameCurrencySource? GetCasualPvpGameCurrencySource(bool wasGameWon, bool wasGameLost)
		{
			// Won is checked before lost, so passing both as true yields the win source, and
			// passing both as false yields null.
			if (wasGameWon)
			{
				return CopernicusGameCurrencySource.PvPCasualWin;
			}

			if (wasGameLost)
			{
				return CopernicusGameCurrencySource.PvPCasualLoss;
			}

			return null;
		}

		private CopernicusGameCurrencySource? GetRankedPvpGameCurrencySource(bool wasGameWon, bool wasGameLost)
		{
			if (wasGameWon)
			{
				return CopernicusGameCurrencySource.PvPRankedWin;
			}

			if (wasGameLost)
			{
				return CopernicusGameCurrencySource.PvPRankedLoss;
			}

			return null;
		}

		private CopernicusGameCurrencySource? GetPveGameCurrencySource(bool wasGameWon, bool wasGameLost)
		{
			if (wasGameWon)
			{
				return CopernicusGameCurrencySource.PvEWin;
			}

			if (wasGameLost)
			{
				return CopernicusGameCurrencySource.PvELoss;
			}

			return null;
		}
	}
}
