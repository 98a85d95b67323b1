/*
 * Two game states, IN_PROGRESS as 0 and COMPLETED as 1; GameStateUtils checks COMPLETED.
 */
namespace BravoNor.Core.Utilities
{
	public enum GameState
	{
		IN_PROGRESS,
		COMPLETED
	}
}
