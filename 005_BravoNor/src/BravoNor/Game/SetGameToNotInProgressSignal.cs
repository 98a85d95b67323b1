/*
 * Declares a StrangeIoC signal that carries no payload when dispatched.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class SetGameToNotInProgressSignal : Signal
	{
		

	}
}
