/*
 * Sends a game action to the PvP play URL. The action's bytes are Base64-encoded into a message
 * dictionary that also carries the game id, the action type and a fresh play id. The dictionary is
 * serialized to JSON and posted through PvpPlayPoster.
 */
using System;
using BravoNor.Core.Serialization;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class PvPGameConnectorImpl : PvPGameConnector
    {
        [Inject]
        public MultiplayerUrlFactory MultiplayerConfig { private get; set; }
        
        [Inject]
        public PvpPlayPoster Poster { private get; set; }

        [Inject]
        public JsonWrapper JsonWrapper { private get; set; }

        [Inject]
        public PvpGameMessageFactory MessageFactory { private get; set; }

        [Inject]
        public PlayIdProvider IdProvider { private get; set; }

        [Inject]
        public Engine.ChannelLogger Logger { private get; set; }
        
        /// <summary>
        /// No callbacks are passed, so the caller learns nothing of the post's outcome.
        /// </summary>
        public void Send(string type, byte[] bytes)
        {
            Send(type, bytes, null, null);
        }

        public void Send(string type, byte[] bytes, Action onSuccess, Action onFailure)
        {
            string url = MultiplayerConfig.GetUrl(MpCompleteUrl.PvPPlay);
            var body = CreateSerializedMessage(type, bytes);
            Poster.Post(url, body, onSuccess, onFailure);
        }

        private string CreateSerializedMessage(string type, byte[] bytes)
        {
            var newGameMessage = MessageFactory.CreateGameMessage();
            newGameMessage[PvPDataKey.Type] = type;
            // A new play id is drawn on every send, before posting, so a failed post still uses
            // one up.
            newGameMessage[PvPDataKey.PlayId] = IdProvider.NextPlayId().ToString();
            // For example, bytes {1, 2, 3} are sent as "AQID".
            newGameMessage[PvPDataKey.Play] = Convert.ToBase64String(bytes);

            String serializedSend = JsonWrapper.Serialize(newGameMessage);
            return serializedSend;
        }
    }
}
