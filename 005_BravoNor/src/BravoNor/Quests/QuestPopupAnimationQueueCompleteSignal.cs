using strange.extensions.signal.impl;

namespace BravoNor.Quests
{
    /// <summary>
    /// Dispatched by QuestPopupAnimationQueue once both popup queues are empty.
    /// </summary>
    public class QuestPopupAnimationQueueCompleteSignal : Signal
    {
           
    }
}
