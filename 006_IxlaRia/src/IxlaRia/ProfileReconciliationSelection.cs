using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// One profile choice: the personas offered and the one picked.
	/// </summary>
	public class ProfileReconciliationSelection
	{
		public List<string> IdentitiesToPickFrom;
		public string IdentityPicked;

		public ProfileReconciliationSelection(List<string> identitiesToPickFrom, string identityPicked)
		{
			IdentitiesToPickFrom = identitiesToPickFrom;
			IdentityPicked = identityPicked;
		}
	}
}
