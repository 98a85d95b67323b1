using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Ends a player's turn in this client's game.
	/// </summary>
	public class LocalEndTurnService : EndTurnService
	{
		[Inject]
		public PlayValidator Validator { private get; set; }

		public override void EndTurn(int playerId)
		{
			DispatchResult(Validator.Check(playerId, "ends the turn"));
		}
	}
}
