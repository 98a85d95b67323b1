/*
 * Parameterless signal with no members; its bindings decide what dispatching it does.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class CheckAllActiveQuestCompletionSignal : Signal
    {
       
    }
}
