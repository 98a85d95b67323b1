using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor.Selector
{
	/// <summary>
	/// Asks for the screen listing the decks of a faction.
	/// </summary>
	public class ShowDeckSelectorScreenSignal : Signal<FactionType>
	{
	}
}
