/*
 * Builds complete multiplayer endpoint URLs by joining a base URL given at construction with a
 * fixed path for each MpCompleteUrl value. GetUrl is virtual so a subclass can supply other
 * addresses.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Config
{
    public class MultiplayerUrlFactory
    {
        /// <summary>
        /// Has one entry for each of the eight enum members, so only a value cast from an undefined
        /// integer misses the table.
        /// </summary>
        private static readonly Dictionary<MpCompleteUrl, string> Lookup = new Dictionary<MpCompleteUrl, string>
        {
            {MpCompleteUrl.InitGame, "/pvp/v1/initGame"},
            {MpCompleteUrl.ImHere, "/matchmaking/v1/joinMatch"},
            {MpCompleteUrl.GameComplete, "/pvp/v1/winGame"},
            {MpCompleteUrl.MatchMaking, "/matchmaking/v1/makeMatch"},
            {MpCompleteUrl.MatchPoll, "/matchmaking/v1/matchPoll"},
            {MpCompleteUrl.PvPPlay, "/pvp/v1/pvpSendUpdate"},
            {MpCompleteUrl.PvPPoll, "/pvp/v1/pvpPoll"},
            {MpCompleteUrl.CreateChallenge, "/matchmaking/v1/challenge"},
        };

        private readonly string _baseUrl;

        public MultiplayerUrlFactory(string baseUrl)
        {
            _baseUrl = baseUrl;
        }

        public virtual string GetUrl(MpCompleteUrl key)
        {
            // Plain concatenation with no slash handling: base "B" and InitGame give
            // "B/pvp/v1/initGame", and a base ending in "/" gives a double slash. A missing key
            // throws KeyNotFoundException.
            return $"{_baseUrl}{Lookup[key]}";
        }
    }

    public enum MpCompleteUrl
    {
        ImHere,
        MatchMaking,
        MatchPoll,
        PvPPlay,
        InitGame,
        PvPPoll,
        GameComplete,
        CreateChallenge
    }
}
