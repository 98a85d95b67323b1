/*
 * Loads the in-hand sprite for a card by its GUID.
 */
using UnityEngine;
namespace BravoNor.Game
{
	public interface CardInHandSpriteLoaderInterface
	{
		Sprite LoadCardInHandSprite(int cardGuid);
	}
}
