/*
 * Finds the starter cards a player newly gains for a card color after heroes are rewarded. Owned
 * heroes minus the just-rewarded ones give the colors the player already had. If the requested
 * color is among them, the result is empty. Otherwise, each inventory card of that color whose
 * guid is in the local SeenCards set is added once per owned copy. A hero with missing data is
 * logged and skipped instead of stopping the search.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Game;
using BravoNor.HeroSelect;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.Core.Utilities;
using System;
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Engine.Data;

namespace BravoNor.HeroReward
{
	public class UnlockedStarterCardFinder
	{
		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder
		{
			private get;
			set;
		}

		[Inject]
		public LocalDataProvider LocalDataProvider
		{
			private get;
			set;
		}

		[Inject]
		public CardDataProvider CardDataProvider
		{
			private get;
			set;
		}

		[Inject]
		public HeroDataService HeroDataService
		{
			private get;
			set;
		}

		[Inject]
		public ChannelLogger ChannelLogger
		{
			private get;
			set;
		}

		public List<int> FindUnlockedStarterCardsForColor(CardColor color, List<string> heroIds)
		{
			List<int> starterCardsMatchingAColor = new List<int>();

			PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
			// Colors come only from heroes owned before this reward, so a color already covered by
			// an older hero yields no cards.
			List<CardColor> previousHeroColors = FindPreviouslyAvailableHeroColors(inventory, heroIds);

			// If a player has access to a specific color, do not add any cards
			if (previousHeroColors.Contains(color))
			{
				return starterCardsMatchingAColor;
			}

			AddStarterCardsForColor(inventory, color, starterCardsMatchingAColor);

			return starterCardsMatchingAColor;
		}

		private void AddStarterCardsForColor(PlayerInventory inventory, CardColor color, List<int> matchingCards)
		{
			Dictionary<int, int> cardIdToQuantity = inventory.Cards;
			HashSet<int> seenCards = LocalDataProvider.GetLocalData().SeenCards;
			foreach (KeyValuePair<int, int> cardKeyValuePair in cardIdToQuantity)
			{
				int cardGuid = cardKeyValuePair.Key;
				
				// A card qualifies only if its guid is in SeenCards and its CardData color equals
				// the requested color.
				if (IsNotStarterCard(seenCards, cardGuid) || IsNotMatchingColor(color, cardGuid))
				{
					continue;
				}

				// Each copy adds the guid once; for example, a matching card held 3 times adds its
				// guid three times.
				int quantity = cardKeyValuePair.Value;
				for (int i = 0; i < quantity; i++)
				{
					matchingCards.Add(cardKeyValuePair.Key);
				}
			}
		}

		private bool IsNotStarterCard(HashSet<int> seenCards, int cardGuid)
		{
			int amount = GetStarterCopiesForCard(seenCards, cardGuid);
			return amount == 0;
		}

		private bool IsNotMatchingColor(CardColor color, int cardGuid)
		{
			CardData card = CardDataProvider.GetCardData(cardGuid);
			CardColor cardColor = card.Color;

			bool correctColor = (color == cardColor);
			return !correctColor;
		}

		/// <summary>
		/// Returns only 0 or 1, so it works as a membership test on SeenCards.
		/// </summary>
		private int GetStarterCopiesForCard(HashSet<int> seenCards, int cardGuid)
		{
			if (seenCards.Contains(cardGuid))
			{
				return 1;
			}

			return 0;
		}

		private List<CardColor> FindPreviouslyAvailableHeroColors(PlayerInventory inventory, IEnumerable<string> rewardedHeroes)
		{
			IEnumerable<string> previousHeroes = FindPreviouslyOwnedHeroes(inventory, rewardedHeroes);

			// Figure out all the colors for the previous heroes
			List<CardColor> previousHeroColors = new List<CardColor>();
			foreach (string previousHero in previousHeroes)
			{
				try
				{
					HeroConfig heroConfig = HeroDataService.GetHero(previousHero);
					// A hero can add several colors, and duplicates across heroes are harmless
					// because the list is only checked with Contains.
					List<CardColor> heroColors = CardColorUtils.GetColors(heroConfig.Colors);
					previousHeroColors.AddRange(heroColors);
				}
				catch (MissingHeroDataException exception)
				{
					// We want to catch an exception and log it but
					// still continue processing other heroes
					ChannelLogger.LogError("INV", exception.ToString());
				}
			}
			return previousHeroColors;
		}
		
		private IEnumerable<string> FindPreviouslyOwnedHeroes(PlayerInventory inventory, IEnumerable<string> rewardedHeroes)
		{
			// We start with all the heroes we own.
			List<string> previousHeroes = new List<string>();
			foreach (KeyValuePair<string,int> hero in inventory.Heroes) {
				previousHeroes.Add(hero.Key);
			}

			// We remove all the heroes that were just rewarded to the player
			foreach (string rewardedHero in rewardedHeroes)
			{
				// Removing a rewarded hero that isn't owned does nothing. With owned A, B, C and
				// rewarded B, the result is A and C.
				previousHeroes.Remove(rewardedHero);
			} 
			return previousHeroes;
		}
	}
}
