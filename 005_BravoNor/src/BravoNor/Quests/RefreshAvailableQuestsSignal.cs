/*
 * Parameterless signal type with no members; its bindings give it behavior.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class RefreshAvailableQuestsSignal : Signal
    {
        
    }
}
