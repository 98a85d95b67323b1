/*
 * Parameterless signal; SetQuestLinearProgressionCommand dispatches it before rewriting the linear
 * quest tags.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class ResetQuestsSignal : Signal
    {
       
    }
}
