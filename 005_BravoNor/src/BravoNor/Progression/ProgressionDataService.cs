namespace BravoNor.Progression
{
	/// <summary>
	/// The campaign's progression data. This build has no campaign, so there is none to hold.
	/// </summary>
	public class ProgressionDataService
	{
	}
}
