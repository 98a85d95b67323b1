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

		/// <summary>
		/// Shows the graphics at full brightness; the target stays for ReapplyDimmer.
		/// </summary>
		public void ClearDimmer()
		{
			Apply(1f);
		}

		/// <summary>
		/// Collects the graphics under the card again without tinting them.
		/// </summary>
		public void RecalculateColorValues()
		{
			Renderers.Clear();
			Renderers.AddRange(GetComponentsInChildren<Graphic>(true));
		}

		public void ReapplyDimmer()
		{
			Apply();
		}

		private void Apply()
		{
			Apply(Target);
		}

		private void Apply(float brightness)
		{
			foreach (Graphic graphic in Renderers)
			{
				Color color = graphic.color;
				graphic.color = new Color(brightness, brightness, brightness, color.a);
			}
		}
	}
}
