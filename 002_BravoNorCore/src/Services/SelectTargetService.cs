using BravoNor.Engine;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Chooses the target of a player's pending effect.
	/// </summary>
	public abstract class SelectTargetService : BaseService
	{
		public abstract void SelectTarget(int playerId, int targetId, int orderInLane);
	}
}
