using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The attack and health icons of card frames, by icon type.
	/// </summary>
	public class CardFrameIconSprites : ScriptableObject
	{
		public List<Sprite> SpritesByType = new List<Sprite>();

		public Sprite GetSpriteByType(CardFrameIconType iconType)
		{
			int index = (int)iconType;
			return index < SpritesByType.Count ? SpritesByType[index] : null;
		}
	}
}
