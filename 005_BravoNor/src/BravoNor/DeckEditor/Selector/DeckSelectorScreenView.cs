using System;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.HeroSelect;

namespace BravoNor.DeckEditor.Selector
{
	/// <summary>
	/// The deck selector: the deck choice screen's slots, for the decks of the faction its screen
	/// was opened with.
	/// </summary>
	public class DeckSelectorScreenView : DeckChoiceScreenView, ContextualScreenView
	{
		[NonSerialized]
		public FactionType Faction;

		public void SetContext(object context)
		{
			Faction = (FactionType)context;
		}

		public void SetLoadableScreen(PrefabListLoadableScreenWithContext loadableScreen)
		{
		}
	}
}
