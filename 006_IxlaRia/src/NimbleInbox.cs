/// <summary>
/// The inbox service as the framework uses it (NimbleInboxWrapper).
/// </summary>
public interface NimbleInbox
{
	void FetchMessages(FetchInboxCallback callback, int maxResults);
	void DeleteMessage(string messageId, InboxCallback callback);
	void DeleteMessages(string[] messageIds, InboxCallback callback);
	void MarkMessageRead(string messageId, InboxCallback callback);
	void MarkMessagesRead(string[] messageIds, InboxCallback callback);
}
