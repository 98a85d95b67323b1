using BravoNor.Core.Data;

namespace BravoNor.Game
{
	/// <summary>
	/// Gives the config of the campaign node the player is about to play.
	/// </summary>
	public interface CurrentNodeConfigGrabber
	{
		NodeConfig GrabCurrentConfig();
	}
}
