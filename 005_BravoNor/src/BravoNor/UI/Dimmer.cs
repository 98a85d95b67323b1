using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	/// <summary>
	/// A dark layer over the screen whose opacity goes to a target (0 clear, 1 fully dark) over
	/// DimTime seconds.
	/// </summary>
	public class Dimmer : MonoBehaviour
	{
		public Image Image;
		public float DimTime;

		private float Target;

		public void SetTarget(float target)
		{
			Target = target;
		}

		private void Update()
		{
			Color color = Image.color;
			float step = DimTime > 0 ? Time.deltaTime / DimTime : 1f;
			color.a = Mathf.MoveTowards(color.a, Target, step);
			Image.color = color;
		}
	}
}
