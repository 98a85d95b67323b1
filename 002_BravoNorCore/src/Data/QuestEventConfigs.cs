/*
 * Defines the concrete quest event configs. Each is a QuestEventConfig subclass whose constructor
 * sets a fixed EventId and whose GetGoal returns the target amount for progress. Most goals come
 * from a Count, Wins or Damage field. NavigateToScreen and ReachRank use a fixed goal of 1, and
 * FeatureUnlock uses GamesPlayedToFulfill. Only AutoBuildDeck and SaveTeam report that they cannot
 * be completed in combat; the rest keep the base default of true. Other fields, such as Faction,
 * the cost bounds or CardId, hold the criteria for each event.
 */
using BravoNor.Core.Annotations;
using BravoNor.Engine;


namespace BravoNor.Core.Data
{
	#region Concrete

	public class DoHeroDamageAsFactionQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly] public int Damage;
		public FactionType Faction;

		/// <summary>
		/// The goal is the total damage amount; for example, Damage = 500 gives a goal of 500.
		/// </summary>
		public override int GetGoal() => Damage;

		public DoHeroDamageAsFactionQuestEventConfig()
		{
			EventId = @"DoHeroDamageAsFaction";
		}
	}

	public class GainCardsQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly] public int Count;

		public override int GetGoal() => Count;

		public GainCardsQuestEventConfig()
		{
			EventId = @"GainCards";
		}
	}

	public class AutoBuildDeckQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly] public int Count;

		public override int GetGoal() => Count;

		public AutoBuildDeckQuestEventConfig()
		{
			EventId = @"AutoBuildDeck";
		}

		/// <summary>
		/// Overrides the base default, so this event reports that it cannot be completed in combat.
		/// </summary>
		public override bool CouldBeCompletedInCombat() => false;
	}

	public class EditPowersQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly] public int Count;

		public override int GetGoal() => Count;

		public EditPowersQuestEventConfig()
		{
			EventId = @"EditPowers";
		}
	}

	public class CraftCardsQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly] public int Count;
		[UsedImplicitly] public CraftTransactionType TransactionType;

		public override int GetGoal() => Count;

		public CraftCardsQuestEventConfig()
		{
			// The event ID set here is ConstructCards, not a name that matches the class.
			EventId = @"ConstructCards";
		}
	}
	public class CraftSpecificCardQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly] public int Count;
		[UsedImplicitly] public int CardId;
		[UsedImplicitly] public CraftTransactionType TransactionType;

		public override int GetGoal() => Count;

		public CraftSpecificCardQuestEventConfig()
		{
			EventId = @"ConstructSpecificCards";
		}
	}

	public class SaveTeamQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly] public int Count;

		public override int GetGoal() => Count;

		public SaveTeamQuestEventConfig()
		{
			EventId = @"SaveTeam";
		}

		/// <summary>
		/// Like AutoBuildDeck, this event reports that it cannot be completed in combat.
		/// </summary>
		public override bool CouldBeCompletedInCombat() => false;
	}

	public class DestroyCardsQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly]
		public int Count;
		public FactionType Faction;

		public override int GetGoal() => Count;

		public DestroyCardsQuestEventConfig()
		{
			EventId = @"DestroyCards";
		}
	}

	public class PlayCardsQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly]
		public int Count;

		[UsedImplicitly]
		public int Subtype;

		[UsedImplicitly]
		public int MaxCost;

		[UsedImplicitly]
		public int MinCost;

		[UsedImplicitly]
		public bool FigtherOnly;

		[UsedImplicitly]
		public bool EffectOnly;

		[UsedImplicitly]
		public FactionType Faction;

		public override int GetGoal() => Count;

		public PlayCardsQuestEventConfig()
		{
			EventId = @"PlayCards";
		}
	}

	public class WinCriteriaQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly]
		public int Wins;

		//Winning with a specific faction
		public FactionType Faction = FactionType.None;

		/// <summary>
		/// If left unset, this field is GameType.Any, the first enum member.
		/// </summary>
		public GameType GameType;

		public BravoNor.Engine.Components.CardColor Color;

		public string HeroId;

		public override int GetGoal() => Wins;

		public WinCriteriaQuestEventConfig()
		{
			EventId = @"WinCriteria";
		}
	}



	public class NavigateToScreenQuestEventConfig : QuestEventConfig
	{
		public string ScreenName;

		/// <summary>
		/// The goal is fixed at 1, whatever ScreenName holds.
		/// </summary>
		public override int GetGoal() => 1;

		public NavigateToScreenQuestEventConfig()
		{
			EventId = @"NavigateToScreen";
		}
	}

	public class FeatureUnlockQuestEventConfig : QuestEventConfig
	{

		/// <summary>
		/// A public constant, so other code can match this event ID without creating an instance.
		/// </summary>
		public const string FEATURE_UNLOCK_EVENT_ID = "FeatureUnlock";

		[UsedImplicitly]
		public int GamesPlayedToFulfill;

		public FeatureUnlockQuestEventConfig()
		{
			EventId = FEATURE_UNLOCK_EVENT_ID;
		}

		public override int GetGoal()
		{
			return GamesPlayedToFulfill;
		}
	}


	#region Pve

	public class WinPvENodeQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly]
		public int Wins;

		public string NodeId;

		public override int GetGoal() => Wins;

		public WinPvENodeQuestEventConfig()
		{
			EventId = @"WinPvENode";
		}
	}

	#endregion

	#region Pvp

	public class ReachPvPRankQuestEventConfig : QuestEventConfig
	{
		[UsedImplicitly]
		public int Rank;
		/// <summary>
		/// The goal is 1 regardless of Rank, so Rank is a target value and not a counter.
		/// </summary>
		public override int GetGoal() => 1;

		public ReachPvPRankQuestEventConfig()
		{
			EventId = @"ReachRank";
		}
	}

	#endregion


	#endregion

}
