using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Keeps the superblock card in this client's game.
	/// </summary>
	public class LocalEndSuperblockService : EndSuperblockService
	{
		[Inject]
		public PlayValidator Validator { private get; set; }

		public override void KeepCard(int playerId)
		{
			DispatchResult(Validator.Check(playerId, "keeps its superblock card"));
		}
	}
}
