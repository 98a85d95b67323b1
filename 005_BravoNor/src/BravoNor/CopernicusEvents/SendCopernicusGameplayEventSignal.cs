/*
 * Carries the PvP or PvE payload that the gameplay tracker's EndTracking builds.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusGameplayEventSignal : Signal<IGameplayTrackerPayload>
	{
	}
}
