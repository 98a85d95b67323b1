using BravoNor.Engine.Dtos;
using BravoNor.Progression;

namespace BravoNor.Game
{
	/// <summary>
	/// The setup of the next game: the hero and deck the player has chosen, the game's pace, the
	/// progression node of a PvE battle (none for PvP) and whether the local player is played by
	/// the AI (the cheat's setting for each battle started).
	/// </summary>
	public class GameConfig
	{
		public PlayerSelectionData PlayerSelectionData = new PlayerSelectionData();
		public GamePaceConfig GamePaceConfig = new GamePaceConfig();
		public ProgressionNode ProgressionNode = new ProgressionNode();
		public bool CheatPlayAsAI;
		public bool LocalPlayerIsAI;
	}
}
