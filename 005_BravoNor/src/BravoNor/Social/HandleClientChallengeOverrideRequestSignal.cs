using System;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	/// <summary>
	/// A challenge came in: the game calls the payload to refuse it.
	/// </summary>
	public class HandleClientChallengeOverrideRequestSignal : Signal<Action>
	{
	}
}
