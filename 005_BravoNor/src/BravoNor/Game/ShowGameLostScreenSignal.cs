/*
 * Declares a StrangeIoC signal whose single payload is a FactionType value.
 */
using strange.extensions.signal.impl;
using BravoNor.Engine;

namespace BravoNor.Game
{
	public class ShowGameLostScreenSignal : Signal<FactionType>
	{
		

	}
}
