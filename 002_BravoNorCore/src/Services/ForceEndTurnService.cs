using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Ends the play's player's turn when their time is up.
	/// </summary>
	public abstract class ForceEndTurnService : BaseService
	{
		public abstract void ForceEndTurn(Play play);

		public override void Process(Play play)
		{
			ForceEndTurn(play);
		}
	}
}
