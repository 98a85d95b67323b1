using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	/// <summary>
	/// Finds players' entities in the game's entity model.
	/// </summary>
	public class PlayerEntityFinder
	{
		[Inject]
		public EntityModel EntityModel { private get; set; }

		/// <summary>
		/// The entity id of the player with the given string id; throws when no player has it.
		/// </summary>
		public int FindPlayerEntityIdByStringId(string playerId)
		{
			foreach (var entity in EntityModel.GetAllEntities())
			{
				foreach (Player player in entity.GetComponents<Player>())
				{
					if (player.PlayerId == playerId)
					{
						return entity.Id;
					}
				}
			}
			throw new NoPlayerWithFactionException("No player entity with id " + playerId);
		}

		/// <summary>
		/// The entity id of the player whose faction is not the given one; throws when there is none.
		/// </summary>
		public int GetOpponentId(FactionType faction)
		{
			foreach (var entity in EntityModel.GetAllEntities())
			{
				foreach (Player player in entity.GetComponents<Player>())
				{
					if (player.Faction != faction)
					{
						return entity.Id;
					}
				}
			}
			throw new NoPlayerWithFactionException("No player entity of a faction other than " + faction);
		}
	}
}
