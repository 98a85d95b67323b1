using BravoNor.Core.Utilities;
using strange.extensions.command.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// The battle's end: asks the app for the won or the lost screen, for the faction the local
	/// player played.
	/// </summary>
	public class DispatchShowGameOverScreenSignalCommand : Command
	{
		[Inject] public MatchResult MatchResult { private get; set; }
		[Inject] public GameModel GameModel { private get; set; }
		[Inject] public ShowGameWonScreenSignal ShowGameWonScreenSignal { private get; set; }
		[Inject] public ShowGameLostScreenSignal ShowGameLostScreenSignal { private get; set; }

		public override void Execute()
		{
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
