using System.Collections.Generic;

namespace BravoNor.Game
{
	/// <summary>
	/// The mulligan screen: the opening cards offered, in the order shown.
	/// </summary>
	public interface MulliganView
	{
		List<CardView> GetCards();
	}
}
