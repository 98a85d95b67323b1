using System;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// How a card screen is set up: the controller that runs it, and whether the HUD's buttons
	/// stay hidden.
	/// </summary>
	public class CardScreenConfig
	{
		public Type DeckEditorControllerType;
		public bool HideHudButtons;
	}
}
