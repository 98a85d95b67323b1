/*
 * Menu node that holds child commands and subgroups, forming the cheat tree. Groups are found or
 * created one level at a time by name. Removals recurse into children first, then prune matches
 * and emptied groups. Find locates a command by ID and builds its path with
 * CheatPath.PathSeparator. Activating a group makes its path the cheat manager's selected path;
 * deactivating moves the selection to the parent.
 */
using System.Collections.Generic;

namespace Carrot
{
	public class CheatCommandGroup : CheatCommandBase
	{
		public List<CheatCommandBase> Commands = new List<CheatCommandBase>();

		public CheatCommandGroup(string ownerTag, string name)
		{
			Name = name;
			OwnerTag = ownerTag;
		}
		
		public override bool IsEmpty()
		{
			return Commands.Count == 0;
		}

		public override void Remove(string ownerTag)
		{
			Commands.ForEach(command => command.Remove(ownerTag));
			// Children clear their own subtrees first, so a subgroup left with no commands is
			// removed as well, even one that was already empty.
			Commands.RemoveAll(command => command.OwnerTag == ownerTag || command.IsEmpty() == true);
		}
		
		public override void Remove(string ownerTag, string commandName)
		{
			Commands.ForEach(command => command.Remove(ownerTag, commandName));
			Commands.RemoveAll(command => command.OwnerTag == ownerTag && command.Name == commandName || command.IsEmpty() == true);
		}

		/// <summary>
		/// The root (depth 0) never puts its own name into the path. For root, group G and command
		/// C: G at depth 1 sets path to G~C, and the root leaves it as is. One level deeper, H
		/// yields H~C and G prefixes it to give G~H~C. A miss resets path to empty.
		/// </summary>
		public CheatCommandBase Find(string key, ref string path, int depth)
		{
			foreach(CheatCommandBase node in Commands)
			{
				if(node.Key == key)
				{
					if(depth > 0)
					{
						path = Name + CheatPath.PathSeparator;
					}
					
					path += node.Name;
					
					return node;
				}
				else if(node is CheatCommandGroup)
				{
					CheatCommandBase group = ((CheatCommandGroup)node).Find(key, ref path, depth + 1);
					
					if(group != null)
					{
						if(depth > 0)
						{
							path = Name + CheatPath.PathSeparator + path;
						}
						
						return group;
					}
				}
			}
			
			path = string.Empty;
			
			return null;
		}

		public void Add(string subGroupName, CheatCommandBase command)
		{
			CheatCommandGroup group = OpenPath(command.OwnerTag, subGroupName);
			group.Commands.Add(command);
		}

		/// <summary>
		/// Searches only direct children; a newly created group takes the given owner tag.
		/// </summary>
		public CheatCommandGroup OpenPath(string ownerTag, string subGroupName)
		{
			CheatCommandGroup group = FindGroup(subGroupName);
			
			if(group == null)
			{
				group = Create(ownerTag, subGroupName);
				Commands.Add(group);
			}
			
			return group;
		}
		
		public CheatCommandGroup OpenPath(string subGroupName)
		{
			return OpenPath(OwnerTag, subGroupName);
		}

		public CheatCommandGroup FindPath(string path)
		{
			CheatCommandGroup group = FindGroup(path);
			
			return group;
		}

		public override void RemoveGroup(string groupName)
		{
			Commands.ForEach(command => command.RemoveGroup(groupName));
			Commands.RemoveAll(command => command is CheatCommandGroup && command.Name == groupName);
		}

		public static CheatCommandGroup Create(string ownerTag, string name)
		{
			return new CheatCommandGroup(ownerTag, name);
		}

		public CheatCommandGroup FindGroup(string groupName)
		{
			foreach(CheatCommandBase node in Commands)
			{
				if(node is CheatCommandGroup && node.Name == groupName)
				{
					return (CheatCommandGroup)node;
				}
			}
			
			return null;
		}

		public CheatCommandGroup Add(CheatCommandBase command)
		{
			Commands.Add(command);
			// Commands without an owner inherit this group's owner tag. Returning this lets calls
			// be chained.
			if(string.IsNullOrEmpty(command.OwnerTag))
			{
				command.OwnerTag = OwnerTag;
			} 	
			return this;
		}
		
		public override void OnActivate(string path)
		{
			SingletonMonoBehaviour<CarrotCheatManager>.Instance.SelectedCommandPath = path;
		}
		
		public override void OnDeactivate (string path)
		{
			SingletonMonoBehaviour<CarrotCheatManager>.Instance.SelectedCommandPath = CheatPath.RemoveLastGroup(path);
		}	
	}
}
