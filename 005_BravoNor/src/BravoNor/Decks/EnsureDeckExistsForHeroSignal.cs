using strange.extensions.signal.impl;

namespace BravoNor.Decks
{
	/// <summary>
	/// Asks that the hero (by id) has a deck, made for it when it has none.
	/// </summary>
	public class EnsureDeckExistsForHeroSignal : Signal<string>
	{
	}
}
