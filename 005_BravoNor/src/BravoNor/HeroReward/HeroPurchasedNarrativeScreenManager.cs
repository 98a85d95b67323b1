using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.HeroReward
{
	/// <summary>
	/// Tells the story of each hero the player has just bought or found, then dispatches
	/// OnCompleteSignal. This build has no hero narratives (neither their screens nor their art),
	/// so the story ends at once.
	/// </summary>
	public class HeroPurchasedNarrativeScreenManager
	{
		public readonly Signal OnCompleteSignal = new Signal();

		public void ShowNarratives(List<string> heroIds)
		{
			OnCompleteSignal.Dispatch();
		}
	}
}
