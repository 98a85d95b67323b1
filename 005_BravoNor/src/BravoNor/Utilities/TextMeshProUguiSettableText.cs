/*
 * Adapts a canvas TextMeshProUGUI to SettableText, setting its text directly and mapping
 * auto-resize to its auto sizing.
 */
using TMPro;

namespace BravoNor.Utilities
{
	public class TextMeshProUguiSettableText : SettableText
	{
		private readonly TextMeshProUGUI Text;

		public TextMeshProUguiSettableText(TextMeshProUGUI text)
		{
			Text = text;
		}

		public void SetText(string text)
		{
			Text.text = text;
		}

		public void ToggleAutoResize(bool isEnabled)
		{
			Text.enableAutoSizing = isEnabled;
		}
	}
}
