/*
 * Strange signal type whose dispatch passes one PackOpeningScreenConfig to its listeners.
 */
using strange.extensions.signal.impl;

namespace BravoNor.PackOpening
{
	public class ShowPackOpeningScreenSignal : Signal<PackOpeningScreenConfig>
	{
	}
}
