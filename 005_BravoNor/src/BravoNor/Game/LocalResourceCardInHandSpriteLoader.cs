/*
 * Loads the in-hand sprite for a card guid from the generated sprites folder, using the card's
 * PrefabName as the file name.
 */
using BravoNor.Core.Utilities;
using UnityEngine;
namespace BravoNor.Game
{
	public class LocalResourceCardInHandSpriteLoader : CardInHandSpriteLoaderInterface
	{
		[Inject]
		public ResourceInstantiator ResourceInstantiator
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

		public Sprite LoadCardInHandSprite(int cardGuid)
		{
			var imagePath = "Cards/GeneratedSprites/InHand/" + CardDataProvider.GetCardData(cardGuid).PrefabName;
			Sprite cardInHandSprite = ResourceInstantiator.LoadResource<Sprite>(imagePath);
			// If the named sprite fails to load, the MISSING_ASSET placeholder in the same folder
			// is used; if that also fails, null is returned.
			if (cardInHandSprite == null)
			{
				cardInHandSprite = ResourceInstantiator.LoadResource<Sprite>("Cards/GeneratedSprites/InHand/MISSING_ASSET");
			}
			return cardInHandSprite;
		}
	}
}
