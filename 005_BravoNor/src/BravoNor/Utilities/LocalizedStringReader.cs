using System.Collections.Generic;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Reads a language's strings, key to text, from the asset at a path.
	/// </summary>
	public interface LocalizedStringReader
	{
		Dictionary<string, string> ReadStrings(string assetPath);
	}
}
