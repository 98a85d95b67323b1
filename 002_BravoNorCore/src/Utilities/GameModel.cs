using BravoNor.Engine;
using BravoNor.Engine.Components;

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

		/// <summary>
		/// The game's entities (the battle's context sets them).
		/// </summary>
		public EntityModel EntityModel;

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

		/// <summary>
		/// Whether the card entity is on the local player's side: a card carries its faction's
		/// Plants or Zombies component.
		/// </summary>
		public bool IsLocalPlayersCard(int cardEntityId)
		{
			Entity card = EntityModel.GetEntityById(cardEntityId);
			return IsLocalPlayerPlants() ? card.HasComponent<Plants>() : card.HasComponent<Zombies>();
		}
	}
}
