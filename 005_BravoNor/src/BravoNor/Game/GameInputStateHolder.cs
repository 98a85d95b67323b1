namespace BravoNor.Game
{
	/// <summary>
	/// The battle's current input state; a new game starts observing.
	/// </summary>
	public class GameInputStateHolder
	{
		public GameInputState GameInputState;
	}
}
