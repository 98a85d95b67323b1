namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Checks the decks edited on card screens.
	/// </summary>
	public class DeckEditorDeckValidator
	{
	}
}
