/*
 * Carries a deck array and the player's deck id; the tracker reads two entries.
 */
using BravoNor.Core.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class RecordDecksForMetricsSignal : Signal<DeckData[], string>
	{
	}
}
