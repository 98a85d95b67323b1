using System.Collections.Generic;

namespace ValidationAndParsing
{
	/// <summary>
	/// The heroes (by id) and cards (by numeric id, as text) a reward may be.
	/// </summary>
	public class PackDefinitionGroup
	{
		public List<string> Heroes = new List<string>();
		public List<string> Cards = new List<string>();
	}
}
