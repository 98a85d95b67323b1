using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Plays a card for the play's player.
	/// </summary>
	public abstract class PlayCardService : BaseService
	{
		public abstract void PlayCard(Play play);

		public override void Process(Play play)
		{
			PlayCard(play);
		}
	}
}
