namespace BravoNor.PVE
{
	/// <summary>
	/// A battle of a progression: its id, its place in the progression and the progression's name.
	/// </summary>
	public class ProgressionNode
	{
		public string NodeId;
		public int NodeIndex;
		public string ProgressionName;
	}
}
