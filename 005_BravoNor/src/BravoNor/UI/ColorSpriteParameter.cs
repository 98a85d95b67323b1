using System;
using System.Collections.Generic;
using BravoNor.Engine.Components;
using UnityEngine;

namespace BravoNor.UI
{
	/// <summary>
	/// A sprite for each class colour; a colour not listed has none.
	/// </summary>
	[Serializable]
	public class ColorSpriteParameter
	{
		[Serializable]
		public class ColorSprite
		{
			public CardColor Color;
			public Sprite Sprite;
		}

		public List<ColorSprite> Sprites = new List<ColorSprite>();

		public Sprite GetForCardColor(CardColor color)
		{
			ColorSprite entry = Sprites.Find(sprite => sprite.Color == color);
			return entry != null ? entry.Sprite : null;
		}
	}
}
