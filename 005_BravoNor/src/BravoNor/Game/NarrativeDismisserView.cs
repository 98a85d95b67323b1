using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// The tap target that dismisses a narrative once Dismissable is set.
	/// </summary>
	public class NarrativeDismisserView : MonoBehaviour
	{
		public bool Dismissable;
	}
}
