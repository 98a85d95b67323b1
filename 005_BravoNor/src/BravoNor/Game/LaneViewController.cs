using System.Collections.Generic;

namespace BravoNor.Game
{
	/// <summary>
	/// A lane of the board as the game sees it: the cards in it and the environment played on it,
	/// if any.
	/// </summary>
	public interface LaneViewController
	{
		List<CardView> GetCardViews();

		CardView ActiveEnvironment { get; }
	}
}
