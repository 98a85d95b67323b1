using BravoNor.Common;

namespace BravoNor.Progression
{
	/// <summary>
	/// The narrative told before hero select is unlocked.
	/// </summary>
	public class PreHeroSelectUnlockNarrativeView : NarrativeScreenView
	{
	}
}
