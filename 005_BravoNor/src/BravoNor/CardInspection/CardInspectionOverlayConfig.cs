using System.Collections.Generic;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// What the inspection overlay shows: the items to page through, the one it opens on, whether
	/// paging wraps around, and whether heroes the player does not own show locked.
	/// </summary>
	public class CardInspectionOverlayConfig
	{
		public List<InspectionItem> ItemsToBeViewed = new List<InspectionItem>();
		public int InitiallyViewedItemIndex;
		public bool Wrapping;
		public bool ShowCrafting;
		public bool LockUnownedHeroes;
	}
}
