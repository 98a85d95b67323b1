namespace BravoNor.Progression
{
	/// <summary>
	/// The campaign's progression data. ProgressionUtility reads the progressions, so there is
	/// none to hold here.
	/// </summary>
	public class ProgressionDataService
	{
	}
}
