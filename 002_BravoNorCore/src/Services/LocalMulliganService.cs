using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Sends a card back in the mulligan in this client's game.
	/// </summary>
	public class LocalMulliganService : MulliganService
	{
		[Inject]
		public PlayValidator Validator { private get; set; }

		public override void Mulligan(MulliganData data)
		{
			DispatchResult(Validator.Check(data.PlayerId, "sends card " + data.CardId + " back in the mulligan"));
		}
	}
}
