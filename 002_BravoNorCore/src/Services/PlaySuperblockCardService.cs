using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Plays the card a superblock lets its player play.
	/// </summary>
	public abstract class PlaySuperblockCardService : BaseService
	{
		public abstract void PlayCard(Play play);

		public override void Process(Play play)
		{
			PlayCard(play);
		}
	}
}
