using BravoNor.Common;

namespace BravoNor.HeadQuarters
{
	/// <summary>
	/// The comic shown when the zombie headquarters open.
	/// </summary>
	public class ZombieHeadquartersNarrativeScreenView : NarrativeScreenView
	{
	}
}
