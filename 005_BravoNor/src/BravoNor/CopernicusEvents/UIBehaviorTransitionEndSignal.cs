/*
 * Carries a tracker screen value and a string when a transition ends.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class UIBehaviorTransitionEndSignal : Signal<UIBehaviorTransitionTrackerScreen, string>
	{
	}
}
