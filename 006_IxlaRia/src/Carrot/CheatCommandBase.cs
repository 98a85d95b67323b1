namespace Carrot
{
	public abstract class CheatCommandBase : ICarrotDatabaseElement
	{
		public string Name;
		public string OwnerTag;
		public string ID;

		public CheatCommandBase()
		{
			// Every node, group or command, gets a unique ID on construction, which is its
			// database Key.
			CarrotCheatManager.CommandAssignUniqueID(this);
		}

		//This gets called when the user clicks on any node in the cheat menu
		public abstract void OnActivate(string path);

		public virtual void OnDeactivate(string path) {}

		//ICarrotDatabaseElement
		public string Key
		{
			get
			{
				return ID;
			}
		}
		
		/// <summary>
		/// Plain commands never count as empty, so only groups are pruned for emptiness.
		/// </summary>
		public virtual bool IsEmpty()
		{
			return false;
		}
		
		public virtual void Remove(string ownerTag)
		{
			//do nothing
		}
		
		public virtual void Remove(string ownerTag, string name)
		{
			//do nothing
		}
		
		public virtual void RemoveGroup(string groupName)
		{
			//do nothing
		}
	}
}
