using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Data
{
	/// <summary>
	/// One hero: its id (Guid), the asset its model is found by, its faction, its class colours
	/// combined, and its superpowers, the first being its signature power.
	/// </summary>
	public class HeroConfig
	{
		public string Guid;
		public string AssetId;
		public FactionType Faction;
		public CardColor Colors;
		public List<int> SuperpowerCardIds = new List<int>();
	}
}
