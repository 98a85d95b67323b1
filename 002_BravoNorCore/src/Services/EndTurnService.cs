using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Ends the player's turn.
	/// </summary>
	public abstract class EndTurnService : BaseService
	{
		public abstract void EndTurn(int playerId);

		public override void Process(Play play)
		{
			EndTurn(play.PlayerId);
		}
	}
}
