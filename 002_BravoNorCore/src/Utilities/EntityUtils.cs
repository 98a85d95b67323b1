using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// Answers about the game's entities by id.
	/// </summary>
	public class EntityUtils
	{
		[Inject]
		public EntityModel EntityModel { private get; set; }

		/// <summary>
		/// The player entity the entity belongs to; -1 for an entity that is nobody's.
		/// </summary>
		public virtual int GetOwnerId(int entityId)
		{
			Entity entity = EntityModel.GetAllEntities().Find(e => e.Id == entityId);
			if (entity == null)
			{
				return -1;
			}
			var owners = entity.GetComponents<Owner>();
			return owners.Count > 0 ? ((Owner)owners[0]).OwnerId : -1;
		}
	}
}
