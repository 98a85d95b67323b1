/*
 * Game over means the injected GameModel's GameState is COMPLETED; IN_PROGRESS gives false.
 */
namespace BravoNor.Core.Utilities
{
	public class GameStateUtils
	{
		[Inject]
		public GameModel GameModel { private get; set; }

		public virtual bool IsGameOver()
		{
			return GameModel.GameState == GameState.COMPLETED;
		}
	}
}
