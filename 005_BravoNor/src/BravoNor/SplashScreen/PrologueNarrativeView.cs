using BravoNor.Common;

namespace BravoNor.SplashScreen
{
	/// <summary>
	/// The prologue comic, told after the splash screen.
	/// </summary>
	public class PrologueNarrativeView : NarrativeScreenView
	{
	}
}
