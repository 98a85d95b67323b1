using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// The game's presence metadata for the social layer (IxlaRia's signal of the same name).
	/// </summary>
	public class SocialPresenceSetCustomMetadataSignal : Signal<string>
	{
	}
}
