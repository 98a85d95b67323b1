namespace ValidationAndParsing
{
	/// <summary>
	/// A group a slot's reward may come from.
	/// </summary>
	public class PackDefinitionGroupWithChance
	{
		public PackDefinitionGroup Group;
	}
}
