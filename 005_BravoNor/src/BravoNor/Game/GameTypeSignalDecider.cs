using System;
using BravoNor.Engine;
using BravoNor.PVP;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// Picks the signal that starts a game of the current match type.
	/// </summary>
	public class GameTypeSignalDecider
	{
		[Inject]
		public MatchType MatchType { private get; set; }

		[Inject]
		public StartPvpMatchmakingSignal StartPvpMatchmakingSignal { private get; set; }

		public Signal Decide()
		{
			if (MatchType.IsPvp())
			{
				return StartPvpMatchmakingSignal;
			}
			throw new InvalidOperationException("No game signal for match type " + MatchType);
		}
	}
}
