using BravoNor.Engine.Components;
using strange.extensions.signal.impl;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// Asks for the description of a class colour.
	/// </summary>
	public class ShowCardColorDescriptionSignal : Signal<CardColor>
	{
	}
}
