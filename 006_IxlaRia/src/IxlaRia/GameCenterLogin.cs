/*
 * Declares Game Center login event signals; the bool signal carries whether the persona was
 * authenticated by Game Center.
 */
using Carrot;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class OnGameCenterLoggingInSignal : Signal
	{
	}

	public class OnGameCenterLoginCancelledSignal : Signal
	{
	}

	public class OnGameCenterLoginSuccededSignal : Signal
	{
	}

	public class GetPersonaWasAuthenticatedByGameCenterSignal : Signal<bool>
	{
	}
}
