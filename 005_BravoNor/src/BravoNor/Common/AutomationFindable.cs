using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Marks an object for the test automation, under an id of its own.
	/// </summary>
	public class AutomationFindable : MonoBehaviour
	{
		public string AutomationId;
	}
}
