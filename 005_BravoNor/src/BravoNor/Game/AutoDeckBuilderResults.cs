using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
	/// <summary>
	/// A deck the builder made: for which hero, with which theme.
	/// </summary>
	public class AutoDeckBuilderResults
	{
		public string HeroId;
		public DeckData DeckData;
		public string Theme;
	}
}
