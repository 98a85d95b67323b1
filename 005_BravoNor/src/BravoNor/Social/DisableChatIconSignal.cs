using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// Sent when the top HUD's config hides the chat icon.
	/// </summary>
	public class DisableChatIconSignal : Signal
	{
	}
}
