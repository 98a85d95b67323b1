/*
 * Signal that carries the screen config once the whole pack opening sequence ends.
 */
using strange.extensions.signal.impl;

namespace BravoNor.PackOpening
{
    public class PackOpeningFinishedSignal : Signal<PackOpeningScreenConfig>
    {
    }
}
