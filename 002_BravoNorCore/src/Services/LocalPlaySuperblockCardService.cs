using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Plays a superblock card in this client's game.
	/// </summary>
	public class LocalPlaySuperblockCardService : PlaySuperblockCardService
	{
		[Inject]
		public PlayValidator Validator { private get; set; }

		public override void PlayCard(Play play)
		{
			DispatchResult(Validator.Check(play.PlayerId, "plays its superblock card"));
		}
	}
}
