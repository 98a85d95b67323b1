using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
	/// <summary>
	/// The setup of the next game: the hero and deck the player has chosen.
	/// </summary>
	public class GameConfig
	{
		public PlayerSelectionData PlayerSelectionData = new PlayerSelectionData();
	}
}
