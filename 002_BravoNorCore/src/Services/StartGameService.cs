using BravoNor.Engine;

namespace BravoNor.Core.Services
{
	/// <summary>
	/// Starts the game once its state is in place.
	/// </summary>
	public abstract class StartGameService : BaseService
	{
		public abstract void StartGame();
	}
}
