using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// One card's fixed data: its id (Guid), the names its art and text are found by, faction,
	/// class colour, rarity, set, kind, the stats shown on it, what it sells for and its special
	/// abilities.
	/// </summary>
	public class CardData
	{
		public int Guid;
		public string PrefabName;
		public string BaseId;
		public FactionType Faction;
		public CardColor Color;
		public RarityValue Rarity;
		public string Set;
		public bool IsPower;
		/// <summary>
		/// The superpower its hero starts with (the signature power).
		/// </summary>
		public bool IsPrimaryPower;
		public bool IsFighter;
		public bool IgnoreDeckLimit;
		public int DisplaySunCost;
		public int DisplayAttack;
		public int DisplayHealth;
		public int CraftingSell;
		public List<string> SpecialAbilities = new List<string>();

		/// <summary>
		/// Cards of the silver set (the basic cards) count as rarity zero, whatever their rarity.
		/// </summary>
		public static bool IsRarityZero(string set)
		{
			return set == "Silver";
		}
	}
}
