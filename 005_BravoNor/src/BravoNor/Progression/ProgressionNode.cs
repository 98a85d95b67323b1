namespace BravoNor.Progression
{
	/// <summary>
	/// A node of a campaign progression: the progression's name and id, the node's place in it
	/// and the node's own id.
	/// </summary>
	public class ProgressionNode
	{
		public string ProgressionName;
		public string ProgressionId;
		public int NodeIndex;
		public string NodeId;
	}
}
