using System;
using strange.extensions.signal.impl;

namespace BravoNor.HeroReward
{
	/// <summary>
	/// Asks for the starter cards of a hero just gained (by id) that the player does not own yet;
	/// the action runs once they are added.
	/// </summary>
	public class AddUnownedInitialCardsForHeroSignal : Signal<string, Action>
	{
	}
}
