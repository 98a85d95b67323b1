using System.Collections.Generic;

namespace BravoNor.Identity
{
	/// <summary>
	/// What the game knows of each conflicting persona, one entry each.
	/// </summary>
	public class IdentityDataSet
	{
		public List<IdentityDataSetEntry> DataSet = new List<IdentityDataSetEntry>();
	}
}
