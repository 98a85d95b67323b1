using IxlaRia;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The unread count of a chat log changed; the HUD's chat icons listen.
	/// </summary>
	public class OnChatMessageSignal : Signal<ChatLog>
	{
	}
}
