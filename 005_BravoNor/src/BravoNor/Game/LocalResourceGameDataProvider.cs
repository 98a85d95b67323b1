/*
 * Serves card, hero and deck lookups from JSON text assets loaded through Resources and parsed
 * with Json.NET. Each set is loaded lazily on first use and cached for later calls. The hero order
 * instead comes from a HeroListAsset that is loaded again on every GetAllHeroIds call.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using Newtonsoft.Json;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The game's cards, heroes and premade decks, read once from the data files under
	/// Resources/Data: Cards (a list of card data), Heroes (a list of hero configs), HeroList (the
	/// hero ids in display order) and Decks (decks by id).
	/// </summary>
	public class LocalResourceGameDataProvider : CardDataProvider, HeroDataService, DeckDataService
	{
		private List<CardData> Cards;
		private Dictionary<int, CardData> CardsById;
		private Dictionary<string, HeroConfig> HeroesById;
		private Dictionary<string, DeckData> DecksById;

		private static T Read<T>(string path)
		{
			return JsonConvert.DeserializeObject<T>(Resources.Load<TextAsset>(path).text);
		}

		private void LoadCards()
		{
			// A non-null Cards marks both the list and the id index as loaded.
			if (Cards != null)
			{
				return;
			}
			Cards = Read<List<CardData>>("Data/Cards");
			CardsById = new Dictionary<int, CardData>();
			foreach (CardData card in Cards)
			{
				CardsById.Add(card.Guid, card);
			}
		}

		public CardData GetCardData(int cardGuid)
		{
			LoadCards();
			CardData card;
			// An unknown id throws KeyNotFoundException rather than returning null.
			if (!CardsById.TryGetValue(cardGuid, out card))
			{
				throw new KeyNotFoundException("No card " + cardGuid);
			}
			return card;
		}

		public int GetGuid(CardData cardData)
		{
			return cardData.Guid;
		}

		public void GetAllCardIds(List<int> cardIds)
		{
			LoadCards();
			// Both list methods append to the caller's list in file order, without clearing it
			// first.
			Cards.ForEach(card => cardIds.Add(card.Guid));
		}

		public void GetAllCards(List<CardData> cards)
		{
			LoadCards();
			cards.AddRange(Cards);
		}

		public HeroConfig GetHero(string heroId)
		{
			if (HeroesById == null)
			{
				HeroesById = new Dictionary<string, HeroConfig>();
				foreach (HeroConfig hero in Read<List<HeroConfig>>("Data/Heroes"))
				{
					HeroesById.Add(hero.Guid, hero);
				}
			}
			HeroConfig config;
			// The null check comes first because Dictionary.TryGetValue throws on a null key. Both
			// null and unknown ids raise MissingHeroDataException.
			if (heroId == null || !HeroesById.TryGetValue(heroId, out config))
			{
				throw new MissingHeroDataException(heroId);
			}
			return config;
		}

		public List<string> GetAllHeroIds()
		{
			HeroListDataConverter heroList = Resources.Load<HeroListAsset>("Data/" + HeroListAsset.DEFAULT_ASSET_NAME);
			return new List<string>(heroList.ToHeroList());
		}

		public DeckData GetDeck(string deckId)
		{
			if (DecksById == null)
			{
				// The deck file is a JSON object keyed by deck id and is deserialized straight
				// into the dictionary.
				DecksById = Read<Dictionary<string, DeckData>>("Data/Decks");
			}
			DeckData deck;
			// As with heroes, a null or unknown id raises MissingDeckException.
			if (deckId == null || !DecksById.TryGetValue(deckId, out deck))
			{
				throw new MissingDeckException(deckId);
			}
			return deck;
		}
	}
}
