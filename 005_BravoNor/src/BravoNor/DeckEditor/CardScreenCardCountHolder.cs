using System.Collections.Generic;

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

		public ICollection<int> GetCardTypes(CardLocation location)
		{
			return GetCounts(location).Keys;
		}

		public int GetCount(int cardId, CardLocation location)
		{
			int count;
			return GetCounts(location).TryGetValue(cardId, out count) ? count : 0;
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
