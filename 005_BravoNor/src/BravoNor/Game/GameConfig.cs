using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
	/// <summary>
	/// The setup of the next game: the hero and deck the player has chosen, and the game's pace.
	/// </summary>
	public class GameConfig
	{
		public PlayerSelectionData PlayerSelectionData = new PlayerSelectionData();
		public GamePaceConfig GamePaceConfig = new GamePaceConfig();
		public bool CheatPlayAsAI;
	}
}
