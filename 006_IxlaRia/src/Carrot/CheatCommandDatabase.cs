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

		/// <summary>
		/// The group at a path of group names joined by the separator (the empty path is the root);
		/// null when a group on the way is missing.
		/// </summary>
		public CheatCommandGroup FindPath(string path)
		{
			CheatCommandGroup group = Root;
			foreach(string name in path.Split(CheatPath.PathSeparator))
			{
				if(group != null && name != string.Empty)
				{
					group = group.FindGroup(name);
				}
			}
			return group;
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
