namespace BravoNor.Utilities
{
	/// <summary>
	/// Reads a text asset by its resource path.
	/// </summary>
	public interface StringLoader
	{
		string Load(string assetPath);
	}
}
