/*
 * A plain field bag for one game's report, with no logic of its own. The two nullable fields can
 * stay null when no value is set.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// What is reported of every tracked game.
	/// </summary>
	public class CommonGameplayEventData
	{
		public string HeroUsed;
		public int? TimesHeroPowerUsed;
		public int GameTimeSeconds;
		public bool IsPvPMatch;
		/// <summary>
		/// This flag only marks whether battery change is reported. The level fields keep their
		/// values either way.
		/// </summary>
		public bool ReportBatteryLevelChange;
		public float BatteryLevelAtStart;
		public float BatteryLevelAtEnd;
		public CopernicusGameplayEndOfGameState? EndOfGameState;
		public bool IsNetworkUp;
		public int TurnCount;
		public DeckData PlayerDeckData;
		public DeckData OpponentDeckData;
	}
}
