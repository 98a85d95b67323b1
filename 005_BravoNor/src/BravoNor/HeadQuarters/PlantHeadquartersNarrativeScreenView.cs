using BravoNor.Common;

namespace BravoNor.HeadQuarters
{
	/// <summary>
	/// The comic shown when the plant headquarters open.
	/// </summary>
	public class PlantHeadquartersNarrativeScreenView : NarrativeScreenView
	{
	}
}
