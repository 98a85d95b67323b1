// Stand-in for the engine's scene manager (UnityEngine.SceneManagement): loading the game's one
// scene anew destroys the scene's objects on the next frame and builds the scene again as at start.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			EngineLoop.LoadScene();
		}
	}
}
