/*
 * Carries the previous Elo, then the change; the tracker derives the new Elo.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class RecordPveEloUpdateSignal : Signal<int, int>
	{
	}
}
