using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
	/// <summary>
	/// Carries the copies to add, by card id.
	/// </summary>
	public class AddCardsToLocalPlayerInventorySignal : Signal<Dictionary<int, int>>
	{
	}
}
