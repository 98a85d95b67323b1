/*
 * Short JSON keys for PvP request and message dictionaries; changing a value changes what is sent
 * to the server.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PvPDataKey
    {
        public const string Type = "ty";
        public const string Play = "p";
        public const string GameId = "gi";
        public const string Messages = "m";
        public const string LastMessageId = "l";
        public const string FactionKey = "f";
        public const string PlayId = "playId";
    }
}
