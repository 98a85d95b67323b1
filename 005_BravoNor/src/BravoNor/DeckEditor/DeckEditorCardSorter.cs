/*
 * Compares card ids for sorting by looking up both cards' data and applying the instructions in
 * list order. The first key that tells the two cards apart decides the result, negated when that
 * instruction is descending. Cards tied on every key fall back to ascending id, which gives a
 * repeatable total order. For example, with Cost ascending then Name descending, a cost-2 card
 * comes before a cost-3 card, and two cost-3 cards compare by translated name in reverse.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Utilities;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Orders card ids by a list of instructions, each one breaking the ties of those before it;
	/// cards still tied keep id order.
	/// </summary>
	public class DeckEditorCardSorter : IComparer<int>
	{
		public enum SortKey
		{
			Cost,
			Name,
			Rarity,
			Attack,
			Health
		}

		[Serializable]
		public class SortInstruction
		{
			public SortKey Key;
			public bool Descending;
		}

		private readonly CardDataProvider CardDataProvider;
		private readonly LocalizationMapper LocalizationMapper;
		private readonly List<SortInstruction> Instructions;

		public DeckEditorCardSorter(CardDataProvider cardDataProvider, LocalizationMapper localizationMapper, List<SortInstruction> instructions)
		{
			CardDataProvider = cardDataProvider;
			LocalizationMapper = localizationMapper;
			Instructions = instructions;
		}

		public int Compare(int a, int b)
		{
			CardData cardA = CardDataProvider.GetCardData(a);
			CardData cardB = CardDataProvider.GetCardData(b);
			foreach (SortInstruction instruction in Instructions)
			{
				int result = CompareBy(instruction.Key, cardA, cardB);
				if (result != 0)
				{
					return instruction.Descending ? -result : result;
				}
			}
			// With an empty instruction list, cards sort purely by id.
			return a.CompareTo(b);
		}

		private int CompareBy(SortKey key, CardData a, CardData b)
		{
			switch (key)
			{
				case SortKey.Cost:
					return a.DisplaySunCost.CompareTo(b.DisplaySunCost);
				case SortKey.Name:
					// Compares translated names under the current culture, so the order follows
					// the player's language rather than the prefab names.
					return string.Compare(GetName(a), GetName(b), StringComparison.CurrentCulture);
				case SortKey.Rarity:
					return a.Rarity.CompareTo(b.Rarity);
				case SortKey.Attack:
					return a.DisplayAttack.CompareTo(b.DisplayAttack);
				// Health is the default branch, so any key not listed above compares by health.
				default:
					return a.DisplayHealth.CompareTo(b.DisplayHealth);
			}
		}

		private string GetName(CardData card)
		{
			return LocalizationMapper.TranslateString(CardTextConstants.GetName(card.PrefabName));
		}
	}
}
