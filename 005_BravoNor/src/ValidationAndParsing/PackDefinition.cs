using System.Collections.Generic;

namespace ValidationAndParsing
{
	/// <summary>
	/// A kind of booster pack: each slot gives one reward, from one of its groups.
	/// </summary>
	public class PackDefinition
	{
		public string Id;
		public List<PackDefinitionSlot> Slots = new List<PackDefinitionSlot>();
	}
}
