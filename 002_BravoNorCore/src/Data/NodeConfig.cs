using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Data
{
	/// <summary>
	/// A campaign node's setup of the player's side: the hero and deck it plays with, when it
	/// sets them, and the player's parameters.
	/// </summary>
	public class NodeConfig
	{
		public NodePlayerConfig PlayerConfig = new NodePlayerConfig();
	}

	public class NodePlayerConfig
	{
		public string HeroId;
		public string DeckId;
		public PlayerParameters Parameters = new PlayerParameters();
	}
}
