using BravoNor.Engine.Components;
using BravoNor.HeroSelect;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// Shows a class colour by name; combined colours show each name.
	/// </summary>
	public class CardInspectionColorView : MonoBehaviour
	{
		public LocalizedTextSetter ColorName;

		public void SetCardColor(CardColor color)
		{
			var colors = CardColorUtils.GetColors(color);
			if (colors.Count == 1)
			{
				ColorName.SetKey(CardColorUtils.GetLocString(color));
				return;
			}
			ColorName.SetText(color.ToString());
		}
	}
}
