namespace BravoNor.Common
{
	/// <summary>
	/// An asset that can give its data as a plain object for JSON.
	/// </summary>
	public interface JsonEnabledAssetProcessor
	{
		object ToJsonObject();
	}
}
