/*
 * Grants the team-builder tutorial cards once per user. If the FREE_CARD_TRAINING tag is already 1
 * or more, it does nothing. Otherwise it counts the cards of the named deck, loaded through the
 * file-based deck service, dispatches them to the local player's inventory, and then sets the tag
 * to 1 so later runs skip.
 */
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Core.Utilities;

namespace BravoNor.HeroSelect
{
	public class AddTutorialCardsForTeamBuilderCommand : HeroesCommand
	{
		private const string FREECARDS_DECK = "Team_Builder_Tutorial_Cards";

		[Inject]
		public UserService UserService
		{
			private get;
			set;
		}

		[Inject("FileLoaderServiceForScriptRefillDeckDataService")]
		public DeckDataService FileLoadDeckDataService
		{
			private get;
			set;
		}

		[Inject]
		public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal
		{
			private get;
			set;
		}

		public override void Execute()
		{
			int count = UserService.GetTagValue(UserTag.FREE_CARD_TRAINING);
			if (count >= 1)
			{
				return;
			}

			// The cards are dispatched before the tag is set, so if the dispatch throws, the tag
			// stays unset and a later run tries again.
			Dictionary<int, int> cardsToAdd = ConvertCardListToCardCountDictionary();
			AddCardsToLocalPlayerInventorySignal.Dispatch(cardsToAdd);
			UserService.Tag(UserTag.FREE_CARD_TRAINING, 1);
		}

		private Dictionary<int, int> ConvertCardListToCardCountDictionary()
		{
			Dictionary<int, int> dictionary = new Dictionary<int, int>();

			DeckData deck = FileLoadDeckDataService.GetDeck(FREECARDS_DECK);

			// Main deck and superpower pool counts go into one dictionary, so a card in both is
			// counted across both.
			foreach (int card in deck.MainDeckCardIds)
			{
				IncrementCountForCardDictionary(dictionary, card);
			}

			foreach (int card in deck.SuperpowerPoolCardIds)
			{
				IncrementCountForCardDictionary(dictionary, card);
			}

			return dictionary;
		}

		/// <summary>
		/// Turns repeated ids into counts; for example, main deck [5, 5, 7] and pool [7] give {5:
		/// 2, 7: 2}.
		/// </summary>
		private void IncrementCountForCardDictionary(Dictionary<int, int> dictionary, int card)
		{
			if (!dictionary.ContainsKey(card))
			{
				dictionary[card] = 0;
			}
			dictionary[card]++;
		}
	}
}
