/*
 * Turns a Play into an end-of-mulligan call: Process hands only play.PlayerId to the subclass's
 * EndMulligan override.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Ends the player's mulligan.
	/// </summary>
	public abstract class EndMulliganService : BaseService
	{
		public abstract void EndMulligan(int playerId);

		public override void Process(Play play)
		{
			EndMulligan(play.PlayerId);
		}
	}
}
