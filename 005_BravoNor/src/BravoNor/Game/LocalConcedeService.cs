using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Game
{
	/// <summary>
	/// A player gives up this client's game: the game is over, lost if the local player conceded,
	/// else won; then who conceded is told (the game's telemetry records it).
	/// </summary>
	public class LocalConcedeService : ConcedeService
	{
		[Inject]
		public PlayValidator Validator { private get; set; }

		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public GameWonSignal GameWonSignal { private get; set; }

		[Inject]
		public GameLostSignal GameLostSignal { private get; set; }

		[Inject]
		public PlayerConceededSignal PlayerConceededSignal { private get; set; }

		[Inject]
		public OpponentConcededSignal OpponentConcededSignal { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		public override void Concede(Play play)
		{
			var failure = Validator.Check(play.PlayerId, "concedes");
			if (failure.HasValue)
			{
				DispatchFailureDelegate(failure.Value);
				return;
			}
			GameModel.GameState = GameState.COMPLETED;
			if (GameModel.IsLocalPlayer(play.PlayerId))
			{
				Logger.LogDebug("GAME", "Game over: lost (the local player conceded), GameLostSignal");
				GameLostSignal.Dispatch(MatchResult.PlayerLost);
				PlayerConceededSignal.Dispatch(MatchResult.PlayerLost);
			}
			else
			{
				Logger.LogDebug("GAME", "Game over: won (the opponent conceded), GameWonSignal");
				GameWonSignal.Dispatch(MatchResult.PlayerWon);
				OpponentConcededSignal.Dispatch(MatchResult.PlayerWon);
			}
			DispatchSuccessDelegate();
		}
	}
}
