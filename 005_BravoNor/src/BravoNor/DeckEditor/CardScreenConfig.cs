using System;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// How a card screen is set up: the controller that runs it.
	/// </summary>
	public class CardScreenConfig
	{
		public Type DeckEditorControllerType;
	}
}
