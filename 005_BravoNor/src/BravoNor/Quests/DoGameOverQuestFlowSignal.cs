/*
 * Empty signal type without payload; only its bindings give it any effect.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class DoGameOverQuestFlowSignal : Signal
    {
    }
}
