namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// A failure of the game's connection to its server, by code.
	/// </summary>
	public class GameError
	{
		public readonly GameErrorCode ErrorCode;

		public GameError(GameErrorCode errorCode)
		{
			ErrorCode = errorCode;
		}

		public override string ToString()
		{
			return ErrorCode.ToString();
		}
	}
}
