using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Ends a player's mulligan in this client's game.
	/// </summary>
	public class LocalEndMulliganService : EndMulliganService
	{
		[Inject]
		public PlayValidator Validator { private get; set; }

		public override void EndMulligan(int playerId)
		{
			DispatchResult(Validator.Check(playerId, "ends the mulligan"));
		}
	}
}
