using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// The play's player gives up the game.
	/// </summary>
	public abstract class ConcedeService : BaseService
	{
		public abstract void Concede(Play play);

		public override void Process(Play play)
		{
			Concede(play);
		}
	}
}
