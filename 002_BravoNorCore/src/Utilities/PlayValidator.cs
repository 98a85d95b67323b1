using BravoNor.Engine;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// Checks a move against the game's state before a local service applies it: only the game's
	/// two players move, and only while the game is in progress. An accepted move is logged on the
	/// "GAME" channel.
	/// </summary>
	public class PlayValidator
	{
		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		/// <summary>
		/// Null when the player may make the move, else why not.
		/// </summary>
		public ServiceFailure? Check(int playerId, string move)
		{
			if (GameModel.GameState == GameState.COMPLETED)
			{
				Logger.LogWarning("GAME", $"Player {playerId} {move}: the game is over");
				return ServiceFailure.UnableToValidatePlay;
			}
			if (playerId != GameModel.LocalPlayerId && playerId != GameModel.OpponentPlayerId)
			{
				Logger.LogWarning("GAME", $"Player {playerId} {move}: not a player of this game");
				return ServiceFailure.ILLEGAL_PLAYER_ID;
			}
			Logger.LogDebug("GAME", $"Player {playerId} ({(GameModel.IsLocalPlayer(playerId) ? "local" : "opponent")}) {move}");
			return null;
		}
	}
}
