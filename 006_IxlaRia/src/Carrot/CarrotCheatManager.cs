/*
 * Singleton front end to the cheat command database. Callers open category groups through OpenPath
 * and remove commands by owner tag, name or category. Each removal raises CheatSetChanged so
 * listeners can rebuild. It also holds the path of the selected group, which groups set when
 * activated, and raises CheatPathChanged when that path changes. A static counter hands out
 * command IDs.
 */
using UnityEngine;

namespace Carrot
{
	[AddComponentMenu("Carrot/Cheats/Cheat Manager")]
	public class CarrotCheatManager : SingletonMonoBehaviour<CarrotCheatManager>
	{
		public delegate void CheatEventHandler();
		public event CheatEventHandler CheatSetChanged;
		
		public delegate void CheatPathEventHandler(string path);
		public event CheatPathEventHandler CheatPathChanged;
		
		private CheatCommandDatabase Database = new CheatCommandDatabase();
		
		public CheatCommandDatabase CommandDatabase
		{
			get
			{
				return Database;
			}
		}
		
		private string selectedCommandPath = string.Empty;
		
		public string SelectedCommandPath 
		{ 
			get
			{
				return selectedCommandPath;
			}
			set
			{
				// CheatPathChanged is raised only when the value really changes, so setting the
				// same path twice notifies once.
				if(selectedCommandPath != value)
				{
					selectedCommandPath = value;
					OnCheatPathChanged();
				}
			}
		} 
		
		public CheatCommandGroup OpenPath(string ownerTag, string category)
		{
			// Opening a path does not raise CheatSetChanged; only the Remove methods do.
			CheatCommandGroup commandGroup = Database.OpenPath(ownerTag, category);
			
			return commandGroup;
		}

		public void RemoveAll(string ownerTag)
		{
			Database.Remove(ownerTag);
			OnCheatSetChanged();
		}
		
		public void RemoveCategory(string category)
		{
			Database.RemoveGroup(category);
			OnCheatSetChanged();
		}
		
		public void RemoveSingle(string ownerTag, string commandName)
		{
			Database.Remove(ownerTag, commandName);
			OnCheatSetChanged();
		}

		/// <summary>
		/// This counter is static, so IDs are unique across the whole process. The base command
		/// constructor calls CommandAssignUniqueID, so the first command gets "1", the next "2",
		/// and so on.
		/// </summary>
		private static uint UniqueID = 0;
		
		public static void CommandAssignUniqueID(CheatCommandBase command)
		{
			UniqueID++;
			command.ID = UniqueID.ToString();
		}
		
		private void OnCheatSetChanged()
		{
			if(CheatSetChanged != null)
				CheatSetChanged();
		}
		
		private void OnCheatPathChanged()
		{
			if(CheatPathChanged != null)
				CheatPathChanged(SelectedCommandPath);
		}
	}
}
