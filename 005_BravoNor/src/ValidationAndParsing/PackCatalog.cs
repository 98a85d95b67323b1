using System.Collections.Generic;

namespace ValidationAndParsing
{
	/// <summary>
	/// Every pack definition, by pack id.
	/// </summary>
	public class PackCatalog
	{
		public readonly Dictionary<string, PackDefinition> PackDefinitions = new Dictionary<string, PackDefinition>();

		public Dictionary<string, PackDefinition> GetAllPackDefinitions()
		{
			return PackDefinitions;
		}
	}
}
