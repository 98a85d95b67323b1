using System;
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using UnityEngine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Loads the card faces a card screen shows (Cards/GeneratedSprites/InHand/ and the card's
	/// prefab name) and keeps them until cleared.
	/// </summary>
	public class CardSpriteCache
	{
		private readonly ResourceLoader ResourceLoader;
		private readonly CardDataProvider CardDataProvider;
		private readonly Dictionary<int, Sprite> Sprites = new Dictionary<int, Sprite>();
		private int LoadGeneration;

		public CardSpriteCache(ResourceLoader resourceLoader, CardDataProvider cardDataProvider)
		{
			ResourceLoader = resourceLoader;
			CardDataProvider = cardDataProvider;
		}

		/// <summary>
		/// Calls back once every face is loaded, unless the loads are cancelled first.
		/// </summary>
		public void LoadSpritesAsync(ICollection<int> cardIds, Action onAllLoaded)
		{
			int generation = LoadGeneration;
			int outstanding = cardIds.Count;
			if (outstanding == 0)
			{
				onAllLoaded();
				return;
			}
			foreach (int cardId in cardIds)
			{
				int id = cardId;
				ResourceLoader.LoadResourceAsync<Sprite>("Cards/GeneratedSprites/InHand/" + CardDataProvider.GetCardData(id).PrefabName, sprite =>
				{
					if (generation != LoadGeneration)
					{
						return;
					}
					Sprites[id] = sprite;
					if (--outstanding == 0)
					{
						onAllLoaded();
					}
				});
			}
		}

		public void LoadSpritesBlocking(ICollection<int> cardIds)
		{
			foreach (int cardId in cardIds)
			{
				Sprites[cardId] = ResourceLoader.LoadResource<Sprite>("Cards/GeneratedSprites/InHand/" + CardDataProvider.GetCardData(cardId).PrefabName);
			}
		}

		public Sprite GetSprite(int cardId)
		{
			Sprite sprite;
			return Sprites.TryGetValue(cardId, out sprite) ? sprite : null;
		}

		public void CancelOutstandingLoads()
		{
			LoadGeneration++;
		}

		public void ClearCache()
		{
			Sprites.Clear();
		}
	}
}
