/*
 * Parameterless signal; the gameplay tracker finalizes match metrics when it fires.
 */
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
	public class GameEndedSignal : Signal
	{
	}
}
