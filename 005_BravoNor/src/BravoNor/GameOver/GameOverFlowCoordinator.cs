namespace BravoNor.GameOver
{
	/// <summary>
	/// Leads the player through the screens after a game, step by step. Only the pack-opening
	/// step is in this build so far, and no game-over flow is started in it yet, so a pack opening
	/// that finishes has no flow to go on with.
	/// </summary>
	public class GameOverFlowCoordinator
	{
		public void HandlePackOpeningFinished()
		{
		}
	}
}
