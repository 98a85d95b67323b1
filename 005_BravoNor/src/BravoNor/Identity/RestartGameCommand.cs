using BravoNor.Application;
using UnityEngine.SceneManagement;

namespace BravoNor.Identity
{
	/// <summary>
	/// The player's identity changed: the game's scene is loaded anew, so the app starts again as at
	/// launch, as the persona now signed in.
	/// </summary>
	public class RestartGameCommand : HeroesCommand
	{
		public override void Execute()
		{
			SceneManager.LoadScene(0);
		}
	}
}
