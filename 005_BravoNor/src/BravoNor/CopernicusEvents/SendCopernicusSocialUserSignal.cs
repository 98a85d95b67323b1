/*
 * Carries the CopernicusSocialUserEvent that the social user tracker assembles.
 */
using BravoNor.CopernicusEvents;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class SendCopernicusSocialUserSignal : Signal<CopernicusSocialUserEvent>
	{
	}
}
