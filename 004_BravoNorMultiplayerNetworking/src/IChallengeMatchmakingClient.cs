/*
 * Defines how an asynchronous challenge against another player is started, given that player's id.
 */
using BravoNor.Engine;

namespace BravoNor.Multiplayer.Networking
{
    public interface IChallengeMatchmakingClient
    {
        void CreateChallengeAsync(string otherPlayerId);
    }
}
