/*
 * Signal whose payload is three int values, in their declared order.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class RecordCardRewardChoiceSelectionSignal : Signal<int, int, int>
	{
	}
}
