/*
 * Carries a BlockRecord; the tracker counts blocks that target the local player.
 */
using BravoNor.Engine.Records;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class RecordBlockForMetricsSignal : Signal<BlockRecord>
	{
	}
}
