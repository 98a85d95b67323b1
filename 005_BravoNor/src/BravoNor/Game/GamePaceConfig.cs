namespace BravoNor.Game
{
	/// <summary>
	/// How fast the game's presentation runs: the pause, in seconds, between the two hero intros.
	/// </summary>
	public class GamePaceConfig
	{
		public float HeroIntroDelay = 1f;
	}
}
