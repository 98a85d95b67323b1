/*
 * Carries a tracker screen value and a string when a transition starts.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class UIBehaviorTransitionStartSignal : Signal<UIBehaviorTransitionTrackerScreen, string>
	{
	}
}
