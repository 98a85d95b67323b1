/*
 * Adapts a uGUI Text to SettableText. Auto-resize maps to best fit, which scales the font to fit
 * the rect.
 */
using UnityEngine.UI;

namespace BravoNor.Utilities
{
	public class UnityTextSettableText : SettableText
	{
		private readonly Text Text;

		public UnityTextSettableText(Text text)
		{
			Text = text;
		}

		public void SetText(string text)
		{
			Text.text = text;
		}

		public void ToggleAutoResize(bool isEnabled)
		{
			Text.resizeTextForBestFit = isEnabled;
		}
	}
}
