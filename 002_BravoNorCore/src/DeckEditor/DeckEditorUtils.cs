using BravoNor.Core.Utilities;
using BravoNor.Engine;

namespace BravoNor.Core.DeckEditor
{
	public static class DeckEditorUtils
	{
		/// <summary>
		/// A faction's card screens show only that faction's cards.
		/// </summary>
		public static bool IsCardAllowedForFaction(FactionType faction, CardData cardData)
		{
			return cardData.Faction == faction;
		}
	}
}
