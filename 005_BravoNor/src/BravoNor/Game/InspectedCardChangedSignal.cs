/*
 * Signal carrying one int value when the inspected card changes.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class InspectedCardChangedSignal : Signal<int>
    {
    }
}
