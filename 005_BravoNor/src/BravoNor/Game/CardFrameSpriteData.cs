using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Game
{
	/// <summary>
	/// What a card frame's sprites are picked by.
	/// </summary>
	public class CardFrameSpriteData
	{
		public FactionType Faction;
		public RarityValue Rarity;
		public string Set;
		public bool IsFighter;
		public bool IsPower;
	}
}
