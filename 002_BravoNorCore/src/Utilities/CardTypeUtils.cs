using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// Answers about the kind of a card entity, by id.
	/// </summary>
	public class CardTypeUtils
	{
		[Inject]
		public EntityModel EntityModel { private get; set; }

		public virtual bool IsSuperPower(int entityId)
		{
			Entity entity = EntityModel.GetAllEntities().Find(e => e.Id == entityId);
			return entity != null && entity.GetComponents<Superpower>().Count > 0;
		}
	}
}
