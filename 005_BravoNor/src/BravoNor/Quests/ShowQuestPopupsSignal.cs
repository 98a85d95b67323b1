/*
 * Empty signal with no payload and no members of its own.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    public class ShowQuestPopupsSignal : Signal
    {
        
    }
}
