using BravoNor.Application;

namespace BravoNor.GameOver
{
	/// <summary>
	/// Tells the game-over flow that the You-lost screen is dismissed, so it can go on.
	/// </summary>
	public class NotifyGameOverFlowCoordinatorYouLostScreenDismissedCommand : HeroesCommand
	{
		[Inject] public GameOverFlowCoordinator GameOverFlowCoordinator { private get; set; }

		public override void Execute()
		{
			GameOverFlowCoordinator.HandleYouLostScreenDismissed();
		}
	}
}
