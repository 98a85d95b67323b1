namespace BravoNor.Utilities
{
	/// <summary>
	/// A text component the localized text setter writes to.
	/// </summary>
	public interface SettableText
	{
		void SetText(string text);

		void ToggleAutoResize(bool isEnabled);
	}
}
