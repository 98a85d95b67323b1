/*
 * Starts every PvP request body as a new dictionary that holds the matchmaking ticket under the
 * game id key.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpGameMessageFactory
    {
        [Inject]
        public PvpModel PvpModel { private get; set; }

        public virtual Dictionary<string, string> CreateGameMessage()
        {
            return new Dictionary<string, string> { [PvPDataKey.GameId] = PvpModel.MatchmakingTicket };
        }
    }
}
