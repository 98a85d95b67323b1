/*
 * Holds a last-message id, 0 until set, that the message poller sends with each poll request.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvpMessageIdProvider
    {
        private long _lastMessageId;

        public virtual long GetLastMessageId()
        {
            return _lastMessageId;
        }

        public virtual void SetLastMessageId(long lastMessageId)
        {
            _lastMessageId = lastMessageId;
        }
    }
}
