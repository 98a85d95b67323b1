using System.Collections.Generic;

namespace BravoNor.Game
{
	/// <summary>
	/// A hand of cards on the board, in the order shown.
	/// </summary>
	public interface HandView
	{
		List<CardView> GetCardsInHand();
	}
}
