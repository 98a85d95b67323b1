using System;
using System.Collections.Generic;

namespace BravoNor.Game
{
	/// <summary>
	/// Picks the icon behind a card's attack: the first of its special abilities that names an
	/// icon, else the default one.
	/// </summary>
	public static class AttackIconDecider
	{
		public static CardFrameIconType GetAttackSpriteType(List<string> specialAbilities)
		{
			foreach (string ability in specialAbilities)
			{
				CardFrameIconType iconType;
				if (Enum.TryParse(ability, out iconType))
				{
					return iconType;
				}
			}
			return CardFrameIconType.Default;
		}
	}
}
