using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.HeroSelect;
using BravoNor.Inventory;

namespace BravoNor.Game
{
	/// <summary>
	/// Fills a hero's deck from the cards the player owns: the superpower pool with the hero's
	/// superpowers, then the main deck with the hero's faction and colours, cheapest first, up to
	/// four copies of a card and no more copies than are owned.
	/// </summary>
	public class AutoDeckBuilder
	{
		public const int MAIN_DECK_SIZE = 40;
		public const int SUPERPOWER_POOL_SIZE = 4;
		private const int MAX_COPIES = 4;

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public CardDataProvider CardDataProvider { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		/// <summary>
		/// The builder fills a deck the same way whatever the theme, which it only passes through:
		/// any named theme will do.
		/// </summary>
		public bool IsValidTheme(string heroId, string themeName)
		{
			return !string.IsNullOrEmpty(themeName);
		}

		/// <summary>
		/// Keeps the cards of the deck given (none when it is null) and adds to them; the theme is
		/// passed through to the results.
		/// </summary>
		public AutoDeckBuilderResults BuildDeckForHero(string heroId, string themeName, DeckData startingDeck)
		{
			HeroConfig hero = HeroDataService.GetHero(heroId);
			DeckData deck = new DeckData();
			if (startingDeck != null)
			{
				deck.DeckName = startingDeck.DeckName;
				deck.MainDeckCardIds.AddRange(startingDeck.MainDeckCardIds);
				deck.SuperpowerPoolCardIds.AddRange(startingDeck.SuperpowerPoolCardIds);
			}

			foreach (int superpowerId in hero.SuperpowerCardIds)
			{
				if (deck.SuperpowerPoolCardIds.Count < SUPERPOWER_POOL_SIZE && !deck.SuperpowerPoolCardIds.Contains(superpowerId))
				{
					deck.SuperpowerPoolCardIds.Add(superpowerId);
				}
			}

			Dictionary<int, int> owned = PlayerInventoryHolder.GetLocalPlayerInventory().Cards;
			List<CardData> candidates = new List<CardData>();
			CardDataProvider.GetAllCards(candidates);
			candidates.RemoveAll(card => card.IsPower || card.Faction != hero.Faction || !owned.ContainsKey(card.Guid)
				|| (card.Color != CardColor.None && !CardColorUtils.HasFlag(hero.Colors, card.Color)));
			candidates.Sort((a, b) => a.DisplaySunCost != b.DisplaySunCost ? a.DisplaySunCost.CompareTo(b.DisplaySunCost) : a.Guid.CompareTo(b.Guid));

			foreach (CardData card in candidates)
			{
				int copies = System.Math.Min(MAX_COPIES, owned[card.Guid]) - deck.MainDeckCardIds.FindAll(id => id == card.Guid).Count;
				for (int i = 0; i < copies && deck.MainDeckCardIds.Count < MAIN_DECK_SIZE; i++)
				{
					deck.MainDeckCardIds.Add(card.Guid);
				}
			}

			return new AutoDeckBuilderResults { HeroId = heroId, DeckData = deck, Theme = themeName };
		}
	}
}
