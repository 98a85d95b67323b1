using UnityEngine;

namespace BravoNor.NetworkRequest
{
	/// <summary>
	/// Where the game's servers are. The crafting server is the game server's "crafting/" path;
	/// the game server's base URL is the setting BRAVONOR_GAME_SERVER_URL (this machine by default).
	/// </summary>
	public class ServerEnvironment
	{
		/// <summary>
		/// Ends with "/", so a service path follows it directly.
		/// </summary>
		public string GetBaseCraftingUrl()
		{
			return Settings.Get("BRAVONOR_GAME_SERVER_URL", "http://127.0.0.1:8480").TrimEnd('/') + "/crafting/";
		}
	}
}
