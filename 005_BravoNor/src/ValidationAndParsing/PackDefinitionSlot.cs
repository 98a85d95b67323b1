using System.Collections.Generic;

namespace ValidationAndParsing
{
	/// <summary>
	/// One reward of a pack: the groups it is drawn from, each with its chance.
	/// </summary>
	public class PackDefinitionSlot
	{
		public List<PackDefinitionGroupWithChance> GroupsWithChance = new List<PackDefinitionGroupWithChance>();
	}
}
