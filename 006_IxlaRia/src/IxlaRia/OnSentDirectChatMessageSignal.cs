/*
 * A signal carrying a sent direct chat message; IxlaRiaWrapper adds each one to the chat log
 * database.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class OnSentDirectChatMessageSignal : Signal<ChatEventRecord>
	{
	}
}
