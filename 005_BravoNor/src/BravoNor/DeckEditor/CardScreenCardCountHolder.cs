using System.Collections.Generic;
using BravoNor.Core.Utilities;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The copies of each card a card screen shows, per location.
	/// </summary>
	public class CardScreenCardCountHolder
	{
		private readonly Dictionary<CardLocation, Dictionary<int, int>> Counts = new Dictionary<CardLocation, Dictionary<int, int>>();

		public void BuildFromDeckDataProvider(CardScreenDataProvider provider)
		{
			Counts.Clear();
			provider.AddCardsToHolder(this);
		}

		public void AddCard(int cardId, CardLocation location, int count)
		{
			Dictionary<int, int> counts = GetCounts(location);
			int current;
			counts.TryGetValue(cardId, out current);
			counts[cardId] = current + count;
		}

		public ICollection<CardLocation> GetLocations()
		{
			return Counts.Keys;
		}

		/// <summary>
		/// Takes a copy away; a card with none left leaves the location.
		/// </summary>
		public void RemoveCard(int cardId, CardLocation location)
		{
			Dictionary<int, int> counts = GetCounts(location);
			if (counts.ContainsKey(cardId) && --counts[cardId] <= 0)
			{
				counts.Remove(cardId);
			}
		}

		public HashSet<int> GetCardTypes(CardLocation location)
		{
			return new HashSet<int>(GetCounts(location).Keys);
		}

		public Dictionary<int, int> GetCardCounts(CardLocation location)
		{
			return GetCounts(location);
		}

		public int GetCount(int cardId, CardLocation location)
		{
			int count;
			return GetCounts(location).TryGetValue(cardId, out count) ? count : 0;
		}

		public int GetCardCount(int cardId, CardLocation location)
		{
			return GetCount(cardId, location);
		}

		/// <summary>
		/// The deck's copies as the main deck, the superpowers as the pool.
		/// </summary>
		public DeckData ToDeckData()
		{
			DeckData deck = new DeckData();
			foreach (KeyValuePair<int, int> entry in GetCounts(CardLocation.Deck))
			{
				for (int i = 0; i < entry.Value; i++)
				{
					deck.MainDeckCardIds.Add(entry.Key);
				}
			}
			deck.SuperpowerPoolCardIds.AddRange(GetCounts(CardLocation.Superpower).Keys);
			return deck;
		}

		/// <summary>
		/// Copies in the location.
		/// </summary>
		public int GetCardCount(CardLocation location)
		{
			int total = 0;
			foreach (int count in GetCounts(location).Values)
			{
				total += count;
			}
			return total;
		}

		/// <summary>
		/// Different cards in the location.
		/// </summary>
		public int GetCardTypeCount(CardLocation location)
		{
			return GetCounts(location).Count;
		}

		public ICollection<int> GetAllCardTypes()
		{
			HashSet<int> cardIds = new HashSet<int>();
			foreach (Dictionary<int, int> counts in Counts.Values)
			{
				cardIds.UnionWith(counts.Keys);
			}
			return cardIds;
		}

		private Dictionary<int, int> GetCounts(CardLocation location)
		{
			Dictionary<int, int> counts;
			if (!Counts.TryGetValue(location, out counts))
			{
				counts = new Dictionary<int, int>();
				Counts[location] = counts;
			}
			return counts;
		}
	}
}
