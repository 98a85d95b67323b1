/*
 * Adapts a TaggedTextView to SettableText. Text goes through the view's SetText, and auto-resize
 * switches the auto sizing of its Text.
 */
using BravoNor.UI;

namespace BravoNor.Utilities
{
	public class TaggedTextViewSettableText : SettableText
	{
		private readonly TaggedTextView View;

		public TaggedTextViewSettableText(TaggedTextView view)
		{
			View = view;
		}

		public void SetText(string text)
		{
			View.SetText(text);
		}

		public void ToggleAutoResize(bool isEnabled)
		{
			View.Text.enableAutoSizing = isEnabled;
		}
	}
}
