using BravoNor.Multiplayer.Networking;
using IxlaRia;

namespace BravoNor.PVP
{
	/// <summary>
	/// Asks for the match of a challenge both players accepted as hero select's Play asks for a PvP
	/// match (the selection and the persona into PvpModel), but against the other player of the
	/// challenge, named by its persona id.
	/// </summary>
	public class StartChallengeMatchmakingCommand : StartPvpMatchmakingCommand
	{
		[Inject]
		public ChallengeState ChallengeState { private get; set; }

		[Inject]
		public IChallengeMatchmakingClient ChallengeMatchmakingClient { private get; set; }

		protected override void Matchmake()
		{
			CommandLogger.LogDebug("PVP", "Challenge match against " + ChallengeState.PersonaID);
			ChallengeMatchmakingClient.CreateChallengeAsync(ChallengeState.PersonaID);
		}
	}
}
