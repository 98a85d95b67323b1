using BravoNor.Common;

namespace BravoNor.HeroReward
{
	/// <summary>
	/// The narrative told once a reward hero is chosen.
	/// </summary>
	public class HeroSelectedNarrativeScreenView : NarrativeScreenView
	{
	}
}
