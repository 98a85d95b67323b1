using System.Collections.Generic;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// A hero's superpowers to show as a stack: their card ids, their faces (in the same order,
	/// the front one first) and the hero's faction.
	/// </summary>
	public class SuperpowerStackViewData
	{
		public List<int> CardIds;
		public List<Sprite> Sprites;
		public FactionType Faction;
	}
}
