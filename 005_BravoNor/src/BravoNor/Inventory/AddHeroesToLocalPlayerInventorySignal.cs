using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Inventory
{
	/// <summary>
	/// Carries the ids of the heroes to give the local player.
	/// </summary>
	public class AddHeroesToLocalPlayerInventorySignal : Signal<List<string>>
	{
	}
}
