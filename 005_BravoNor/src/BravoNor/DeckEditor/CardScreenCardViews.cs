using System.Collections.Generic;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Which card, in which location, each card view on a card screen shows.
	/// </summary>
	public class CardScreenCardViews
	{
		private readonly Dictionary<int, KeyValuePair<int, CardLocation>> CardByViewId = new Dictionary<int, KeyValuePair<int, CardLocation>>();

		public void Add(int cardViewId, int cardId, CardLocation location)
		{
			CardByViewId[cardViewId] = new KeyValuePair<int, CardLocation>(cardId, location);
		}

		public void Remove(int cardViewId)
		{
			CardByViewId.Remove(cardViewId);
		}

		public void Clear()
		{
			CardByViewId.Clear();
		}

		public int GetCardId(int cardViewId)
		{
			return CardByViewId[cardViewId].Key;
		}

		public CardLocation GetLocation(int cardViewId)
		{
			return CardByViewId[cardViewId].Value;
		}

		public bool HasViewId(int cardViewId)
		{
			return CardByViewId.ContainsKey(cardViewId);
		}

		public IEnumerable<int> GetViewIds()
		{
			return CardByViewId.Keys;
		}

		/// <summary>
		/// The view showing the card in the location, or -1 when there is none.
		/// </summary>
		public int FindViewIdForCardIdInLocation(int cardId, CardLocation location)
		{
			foreach (KeyValuePair<int, KeyValuePair<int, CardLocation>> entry in CardByViewId)
			{
				if (entry.Value.Key == cardId && entry.Value.Value == location)
				{
					return entry.Key;
				}
			}
			return -1;
		}
	}
}
