using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Core.Systems.Utilities
{
	/// <summary>
	/// Puts places of the board in board order.
	/// </summary>
	public class LocationSorter
	{
		/// <summary>
		/// Lanes are made in board order, left to right, so their entity ids give that order.
		/// </summary>
		public void SortLanes(List<Entity> lanes)
		{
			lanes.Sort((a, b) => a.Id.CompareTo(b.Id));
		}
	}
}
