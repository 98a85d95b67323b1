namespace BravoNor.Utilities
{
	/// <summary>
	/// Collects the localization keys and their source text.
	/// </summary>
	public interface LocalizedStringWriter
	{
		void AddString(string key, string text);
	}
}
