using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// A deck as played: its name, the main deck's card ids and the superpower pool's, one entry a
	/// copy.
	/// </summary>
	public class DeckData
	{
		public string DeckName;
		public List<int> MainDeckCardIds = new List<int>();
		public List<int> SuperpowerPoolCardIds = new List<int>();
	}
}
