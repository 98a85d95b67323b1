using UnityEngine;

namespace BravoNor.Tutorial
{
	/// <summary>
	/// Put on a screen's object to tell when a tutorial of that screen should start.
	/// </summary>
	public abstract class TutorialTriggerComponent : MonoBehaviour
	{
		public abstract bool ShouldTrigger();
	}
}
