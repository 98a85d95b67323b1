using System.Collections.Generic;

namespace BravoNor.Inventory
{
	/// <summary>
	/// The changes the server made to the player's inventory since the last sync: copies gained
	/// (or lost, when negative) by card id, and sparks gained.
	/// </summary>
	public class InventoryChangesDto
	{
		public Dictionary<string, int> cards = new Dictionary<string, int>();
		public int sparks;
	}
}
