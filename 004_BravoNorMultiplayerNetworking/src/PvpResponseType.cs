/*
 * String values of the "ty" field, which HttpResponseCommandFactory matches exactly, case
 * included, to pick an executable.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvpResponseType
    {
        public const string JOIN_MATCH = "JoinMatch";
        public const string PLAY_RESPONSE = "PlayResponse";
        public const string PLAY_CARD = "PlayCard";
        public const string END_TURN = "EndTurn";
        public const string WAITING_FOR_MATCH = "WaitingForMatch";
        public const string MATCH_READY = "MatchReady";
        /// <summary>
        /// The value sent on the wire differs from the constant's name.
        /// </summary>
        public const string GAME_INIT = "InitialGameState";
        public const string SELECT_TARGET = "SelectTarget";
        public const string END_SUPERBLOCK = "EndSuperblock";
        public const string PLAY_SUPERBLOCK = "PlaySuperblock";
        public const string END_MULLIGAN = "EndMulligan";
        public const string MULLIGAN = "Mulligan";
        /// <summary>
        /// Handled by the same executable as WAITING_FOR_MATCH.
        /// </summary>
        public const string REPOLL_FOR_MATCH = "RepollForMatch";
        public const string PVP_MESSAGES = "PvpMessages";
        public const string CONCEDE = "Concede";
        public const string MATCH_FAILED = "MatchFailed";
        public const string FORCE_END_TURN = "ForceEndTurn";
        /// <summary>
        /// Handled by the same executable as PLAY_CARD.
        /// </summary>
        public const string PLAY = "Play";
        public const string INVALID_DECK = "InvalidDeck";
    }
}
