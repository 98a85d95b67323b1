using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Selects a target in this client's game.
	/// </summary>
	public class LocalSelectTargetService : SelectTargetService
	{
		[Inject]
		public PlayValidator Validator { private get; set; }

		public override void SelectTarget(int playerId, int targetId, int orderInLane)
		{
			DispatchResult(Validator.Check(playerId, "selects target " + targetId + " (" + orderInLane + " in its lane)"));
		}
	}
}
