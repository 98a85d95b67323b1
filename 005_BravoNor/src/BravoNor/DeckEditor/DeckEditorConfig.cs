namespace BravoNor.DeckEditor
{
	/// <summary>
	/// A deck editor's setup: the deck edited (its file name) and its hero.
	/// </summary>
	public class DeckEditorConfig : CardScreenConfig
	{
		public string DeckId;
		public string HeroId;
	}
}
