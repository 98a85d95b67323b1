/*
 * State of the current PvP match, shared through injection: the ticket used as game id, both
 * players' selection data, the mode and the connectivity.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpModel
    {
        public string MatchmakingTicket;
        public PlayerSelectionData PlayerSelectionData;
        public PlayerSelectionData OpponentSelectionData;
        public string NodeId;
        public PvpMode Mode;

        public Connectivity PlayerConnectivity;
        public Connectivity OpponentConnectivity;
    }
}
