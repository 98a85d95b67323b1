using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Ends a superblock with the player keeping the card.
	/// </summary>
	public abstract class EndSuperblockService : BaseService
	{
		public abstract void KeepCard(int playerId);

		public override void Process(Play play)
		{
			KeepCard(play.PlayerId);
		}
	}
}
