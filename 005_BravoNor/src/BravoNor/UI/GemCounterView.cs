/*
 * A HUD button that also shows a gem count, written as plain integer text.
 */
using TMPro;

namespace BravoNor.UI
{
	public class GemCounterView : HudButtonView
	{
		public TextMeshProUGUI CountText;

		public void SetGemCount(int gemCount)
		{
			CountText.text = gemCount.ToString();
		}
	}
}
