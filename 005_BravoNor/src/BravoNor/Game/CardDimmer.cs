using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Game
{
	/// <summary>
	/// Dims a card by tinting every graphic under it to a brightness (1 is full brightness).
	/// </summary>
	public class CardDimmer : MonoBehaviour
	{
		private readonly List<Graphic> Renderers = new List<Graphic>();

		public float Target { get; private set; } = 1f;

		/// <summary>
		/// Collects the graphics under the card again, e.g. after a badge was added.
		/// </summary>
		public void ScrapeRenderers()
		{
			Renderers.Clear();
			Renderers.AddRange(GetComponentsInChildren<Graphic>(true));
			Apply();
		}

		public void SetTarget(float brightness)
		{
			Target = brightness;
			if (Renderers.Count == 0)
			{
				ScrapeRenderers();
			}
			Apply();
		}

		private void Apply()
		{
			foreach (Graphic graphic in Renderers)
			{
				Color color = graphic.color;
				graphic.color = new Color(Target, Target, Target, color.a);
			}
		}
	}
}
