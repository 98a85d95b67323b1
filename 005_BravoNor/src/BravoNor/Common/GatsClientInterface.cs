namespace BravoNor.Common
{
	/// <summary>
	/// The game's remote settings (GATS): switches and values the server can change without a
	/// new build.
	/// </summary>
	public interface GatsClientInterface
	{
		bool GetBooleanProperty(string name, bool defaultValue);
	}
}
