/*
 * Parameterless; when it fires, the gameplay tracker ends tracking and sends its payload.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class RecordRankedPvpStarsEarnedSignal : Signal
	{
	}
}
