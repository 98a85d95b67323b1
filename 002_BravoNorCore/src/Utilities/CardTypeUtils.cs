using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// What an entity of the game in progress is, read from its components.
	/// </summary>
	public class CardTypeUtils
	{
		[Inject]
		public EntityModel EntityModel { private get; set; }

		public bool IsType<T>(int entityId) where T : Component
		{
			Entity entity = EntityModel.GetEntityById(entityId);
			return entity != null && entity.GetComponents<T>().Count > 0;
		}

		public bool IsTeamup(int entityId)
		{
			return IsType<Teamup>(entityId);
		}

		public virtual bool IsSuperPower(int entityId)
		{
			return IsType<Superpower>(entityId);
		}
	}
}
