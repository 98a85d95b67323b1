using System;
using BravoNor.Engine;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// A hero shown in a hero selection panel, with its faction.
	/// </summary>
	[Serializable]
	public class DeckHeaderHeroSelectionPanelHeroConfig
	{
		public string HeroId;
		public FactionType FactionType;
	}
}
