/*
 * Carries a card id; the tracker counts the local player's super power cards.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class RecordCardPlayedForMetricsSignal : Signal<int>    // cardId
	{
	}
}
