using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// The current game's players, by entity id, the local player's faction, and whether it has
	/// ended.
	/// </summary>
	public class GameModel
	{
		public int LocalPlayerId;
		public int OpponentPlayerId;
		public FactionType LocalPlayerFaction;
		public GameState GameState;

		public FactionType GetLocalPlayerFaction()
		{
			return LocalPlayerFaction;
		}

		public bool IsLocalPlayerPlants()
		{
			return LocalPlayerFaction == FactionType.Plant;
		}

		public bool IsLocalPlayer(int playerId)
		{
			return playerId == LocalPlayerId;
		}
	}
}
