namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// The current game's players, by entity id, and whether it has ended.
	/// </summary>
	public class GameModel
	{
		public int LocalPlayerId;
		public int OpponentPlayerId;
		public GameState GameState;
	}
}
