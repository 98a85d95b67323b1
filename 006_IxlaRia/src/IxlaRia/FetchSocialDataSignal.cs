using strange.extensions.signal.impl;

namespace IxlaRia
{
	/// <summary>
	/// Fetches the social data of the given kind.
	/// </summary>
	public class FetchSocialDataSignal : Signal<FetchSocialDataType>
	{
	}
}
