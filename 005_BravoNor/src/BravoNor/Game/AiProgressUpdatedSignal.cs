/*
 * Signal carrying one float value to listeners of AI progress updates.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class AiProgressUpdatedSignal : Signal<float>
    {
    }
}
