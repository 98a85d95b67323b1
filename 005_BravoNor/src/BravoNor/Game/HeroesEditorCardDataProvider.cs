using System.Collections.Generic;
using BravoNor.Core.Utilities;
using EngineLib;

namespace BravoNor.Game
{
	/// <summary>
	/// The game's card data, as the pack rules read it (ids as text).
	/// </summary>
	public class HeroesEditorCardDataProvider : ICardDataProvider
	{
		[Inject]
		public CardDataProvider CardDataProvider { get; set; }

		public CardData GetCard(string cardId)
		{
			int guid;
			if (!int.TryParse(cardId, out guid))
			{
				return null;
			}
			try
			{
				return CardDataProvider.GetCardData(guid);
			}
			catch (KeyNotFoundException)
			{
				return null;
			}
		}
	}
}
