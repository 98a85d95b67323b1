using System.Collections.Generic;

namespace IxlaRia
{
	/// <summary>
	/// The profile choices the player made before, so the same conflict settles itself.
	/// </summary>
	public class ProfileReconciliationHistory
	{
		public List<ProfileReconciliationSelection> Selections;
	}
}
