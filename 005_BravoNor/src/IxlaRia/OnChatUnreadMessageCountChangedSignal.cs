using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// The number of unread messages in a friend's chat log changed.
    /// </summary>
    public class OnChatUnreadMessageCountChangedSignal : Signal<ChatLog>
    {
    }
}
