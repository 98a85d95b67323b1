/*
 * Holds the sell-all-excess-cards button and its two localized labels, and can switch its own
 * GameObject on.
 */
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.UI
{
	public class CollectionScreenSellAllExcessCardsWidgetView : MonoBehaviour
	{
		public HeroesButton SellButton;
		public LocalizedTextSetter SellButtonLabel;
		public LocalizedTextSetter SparkAmountLabel;

		public void Show()
		{
			gameObject.SetActive(true);
		}
	}
}
