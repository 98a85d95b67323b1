using strange.extensions.signal.impl;

namespace BravoNor.HeadQuarters
{
	/// <summary>
	/// Asks for the zombie headquarters; the flag is true when they are shown right after their
	/// narrative.
	/// </summary>
	public class ShowZombieHeadQuartersSignal : Signal<bool>
	{
	}
}
