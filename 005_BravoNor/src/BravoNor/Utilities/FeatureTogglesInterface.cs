namespace BravoNor.Utilities
{
	/// <summary>
	/// Whether a feature of the game is switched on.
	/// </summary>
	public interface FeatureTogglesInterface
	{
		bool IsEnabled(string feature);
	}
}
