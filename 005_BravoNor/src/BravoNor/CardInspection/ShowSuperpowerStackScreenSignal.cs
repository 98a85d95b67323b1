using strange.extensions.signal.impl;

namespace BravoNor.CardInspection
{
	/// <summary>
	/// Asks for the screen that shows a hero's superpowers as a stack.
	/// </summary>
	public class ShowSuperpowerStackScreenSignal : Signal<SuperpowerStackViewData>
	{
	}
}
