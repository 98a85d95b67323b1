/*
 * Matchmaking operations: start a search, poll for a match, cancel, and confirm presence in a
 * game.
 */
using System;

namespace BravoNor.Multiplayer.Networking
{
    public interface IMatchmakingClient
    {
        void FindMatchAsync();
        void PollForMatch();
        void CancelMatchmaking();
        void SendImHereRequest(String gameId);
	}
}
