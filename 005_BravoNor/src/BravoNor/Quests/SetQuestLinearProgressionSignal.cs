/*
 * Signal with a single int payload and no members of its own.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class SetQuestLinearProgressionSignal : Signal<int>
    {
        
    }
}
