using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The fronts and backgrounds of card frames: fighters, tricks and superpowers.
	/// </summary>
	public class CardFrameViewFrameSprites : ScriptableObject
	{
		public Sprite FighterFront;
		public Sprite TrickFront;
		public Sprite SuperpowerFront;
		public Sprite FighterBackground;
		public Sprite TrickBackground;

		public Sprite GetFrameFrontSprite(CardFrameSpriteData data)
		{
			return data.IsPower ? SuperpowerFront : data.IsFighter ? FighterFront : TrickFront;
		}

		public Sprite GetFrameBackgroundSprite(bool isFighter)
		{
			return isFighter ? FighterBackground : TrickBackground;
		}
	}
}
