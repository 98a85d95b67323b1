using strange.extensions.signal.impl;

namespace BravoNor.DeckEditor.Selector
{
	/// <summary>
	/// The player chose the deck with this id (a saved deck's file name) to play with.
	/// </summary>
	public class DeckSelectedSignal : Signal<string>
	{
	}
}
