namespace Carrot
{
	/// <summary>
	/// The cheat menu: a tree of command groups under one root, each top-level group a category.
	/// </summary>
	public class CheatCommandDatabase
	{
		private readonly CheatCommandGroup Root = new CheatCommandGroup(string.Empty, string.Empty);

		public CheatCommandGroup OpenPath(string ownerTag, string category)
		{
			return Root.OpenPath(ownerTag, category);
		}

		public void Remove(string ownerTag)
		{
			Root.Remove(ownerTag);
		}

		public void Remove(string ownerTag, string commandName)
		{
			Root.Remove(ownerTag, commandName);
		}

		public void RemoveGroup(string groupName)
		{
			Root.RemoveGroup(groupName);
		}
	}
}
