using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
	/// <summary>
	/// Finds the places of the game's board a card can be played to.
	/// </summary>
	public class PlayableLocationEntityFinder
	{
		[Inject]
		public EntityModel EntityModel { private get; set; }

		/// <summary>
		/// The lane entities, in the entity model's order.
		/// </summary>
		public List<Entity> FindLanes()
		{
			return EntityModel.GetAllEntities().FindAll(entity => entity.HasComponent<Lane>());
		}
	}
}
