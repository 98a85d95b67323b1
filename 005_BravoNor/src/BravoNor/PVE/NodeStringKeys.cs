namespace BravoNor.PVE
{
	/// <summary>
	/// The localization keys of a node's texts.
	/// </summary>
	public static class NodeStringKeys
	{
		public static string GetNodeNameKey(string nodeId)
		{
			return "NODE_NAME_" + nodeId;
		}
	}
}
