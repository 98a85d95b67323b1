/*
 * Carries a turn count that the tracker stores, overwriting any earlier value.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class RecordTurnCountForMetricsSignal : Signal<int>
	{
	}
}
