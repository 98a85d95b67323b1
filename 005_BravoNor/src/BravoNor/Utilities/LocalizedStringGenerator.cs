namespace BravoNor.Utilities
{
	/// <summary>
	/// A component that gives the localization build the strings it shows.
	/// </summary>
	public interface LocalizedStringGenerator
	{
		void GenerateStrings(LocalizedStringWriter writer);
	}
}
