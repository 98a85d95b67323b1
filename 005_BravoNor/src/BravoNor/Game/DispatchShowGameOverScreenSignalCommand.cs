using BravoNor.Core.Utilities;
using strange.extensions.command.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// The battle's end: the game is over, and the app is asked for the won or the lost screen,
	/// for the faction the local player played.
	/// </summary>
	public class DispatchShowGameOverScreenSignalCommand : Command
	{
		[Inject] public MatchResult MatchResult { private get; set; }
		[Inject] public GameModel GameModel { private get; set; }
		[Inject] public ShowGameWonScreenSignal ShowGameWonScreenSignal { private get; set; }
		[Inject] public ShowGameLostScreenSignal ShowGameLostScreenSignal { private get; set; }

		public override void Execute()
		{
			// However it ended (a concede, the automation's WinGame/LoseGame), the game is over: its
			// PvP session polls no more.
			GameModel.GameState = GameState.COMPLETED;
			if (MatchResult == MatchResult.PlayerWon)
			{
				ShowGameWonScreenSignal.Dispatch(GameModel.GetLocalPlayerFaction());
			}
			else
			{
				ShowGameLostScreenSignal.Dispatch(GameModel.GetLocalPlayerFaction());
			}
		}
	}
}
