using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Ends a player's turn when its time runs out, in this client's game.
	/// </summary>
	public class LocalForceEndTurnService : ForceEndTurnService
	{
		[Inject]
		public PlayValidator Validator { private get; set; }

		public override void ForceEndTurn(Play play)
		{
			DispatchResult(Validator.Check(play.PlayerId, "ran out of time: its turn ends"));
		}
	}
}
