/*
 * Adapts a TextMeshPro component to SettableText, setting its text directly and mapping
 * auto-resize to its auto sizing.
 */
using TMPro;

namespace BravoNor.Utilities
{
	public class TextMeshProSettableText : SettableText
	{
		private readonly TextMeshPro Text;

		public TextMeshProSettableText(TextMeshPro text)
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
