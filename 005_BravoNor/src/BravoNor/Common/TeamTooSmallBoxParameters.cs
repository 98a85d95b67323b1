/*
 * Payload for the team-too-small popup: which deck part is short, the current card count, and the
 * two button callbacks.
 */
namespace BravoNor.Common
{
	public class TeamTooSmallBoxParameters
	{
		public enum MissingDeckComponent
		{
			Teammates,
			Superpowers,
		}

		public MissingDeckComponent TheMissingDeckComponent;

		public int NumCardsCurrentlyInDeck;

		public System.Action OnAutofillPressed;

		public System.Action OnEditTeamPressed;
	}
}
