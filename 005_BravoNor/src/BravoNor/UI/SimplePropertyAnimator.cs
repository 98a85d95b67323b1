using System.Collections;
using UnityEngine;

namespace BravoNor.UI
{
	/// <summary>
	/// Animates one property of a target object from a start to an end value over a duration;
	/// subclasses say which property a sample goes to.
	/// </summary>
	public abstract class SimplePropertyAnimator : MonoBehaviour
	{
		public GameObject TargetGameObject;
		public float StartValue;
		public float EndValue = 1f;
		public float Duration = 0.25f;

		protected abstract void UpdateProperty(GameObject targetGameObject, float animationSample);

		public void StartAnimation()
		{
			StopAllCoroutines();
			StartCoroutine(Animate());
		}

		private IEnumerator Animate()
		{
			for (float time = 0f; time < Duration; time += Time.deltaTime)
			{
				UpdateProperty(TargetGameObject, Mathf.Lerp(StartValue, EndValue, time / Duration));
				yield return null;
			}
			UpdateProperty(TargetGameObject, EndValue);
		}
	}
}
