/*
 * Handles one poll result from the server. Unless the game is over, it reads the message list
 * under key "m", records the last message id from key "l", runs each message's command, and then
 * starts the next poll. Each message is a JSON string whose play id is checked against the
 * tracker, so a play already seen is reported as a duplicate and not executed again. A missing
 * message list is reported as a server error and starts no new poll.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System;
    using System.Collections.Generic;
    using Core.Serialization;
    using Core.Utilities;
    using Engine;

    public class PvpMessagesExecutable : JsonExecutable
    {
        [Inject] public PvpMessagePoller Poller { private get; set; }
        [Inject] public HttpResponseCommandFactory CommandFactory { private get; set; }
        [Inject] public JsonWrapper JsonWrapper { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public GameStateUtils GameStateUtils { private get; set; }
        [Inject] public PvpMessageIdProvider MessageIdProvider { private get; set; }
        [Inject] public PlayIdTracker PlayTracker { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        /// <summary>
        /// Once the game is over the response is dropped, and no new poll is started from here.
        /// </summary>
        public void Execute()
        {
            if (ShouldProcessResponse())
            {
                ProcessResponse();
            }
        }

        private bool ShouldProcessResponse()
        {
            return !GameStateUtils.IsGameOver();
        }

        private void ProcessResponse()
        {
            var messages = GetMessages();
            if (messages == null)
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.ServerError);
                return;
            }
            // The id is recorded before the messages run, and the next poll starts only after all
            // of them have run.
            SetLastMessageProcessed(messages);
            ProcessAllMessages(messages);
            Poller.PollForMessages();
        }

        private void SetLastMessageProcessed(ICollection<object> messages)
        {
            // An empty list leaves the stored id unchanged. A non-empty one needs key "l" with a
            // value Convert.ToInt64 accepts, such as 42 or "42".
            if (messages.Count < 1) return;
            var messageId = Convert.ToInt64(Data["l"]);
            MessageIdProvider.SetLastMessageId(messageId);
        }

        private IList<object> GetMessages()
        {
            // A missing key and a value that is not a list of objects both yield null, which the
            // caller treats as a server error.
            return Data.ContainsKey("m") ? Data["m"] as IList<object> : null;
        }

        private void ProcessAllMessages(IEnumerable<object> messages)
        {
            // The foreach casts each element to string, so every entry in "m" must be a JSON
            // string.
            foreach (string message in messages)
            {
                ProcessMessage(message);
            }
        }

        private void ProcessMessage(string message)
        {
            var deserializedMessage = JsonWrapper.Deserialize(message) as Dictionary<string, object>;
            var incomingId = GetPlayId(deserializedMessage);
            // The play is marked as received before its command runs, so a copy of it later in the
            // same batch counts as a duplicate.
            if (!PlayTracker.HasReceivedPlay(incomingId))
            {
                TrackPlay(incomingId);
                ExecuteOnMessage(deserializedMessage);
            }
            else
            {
                GameStateUpdateHandler.HandleDuplicatePlayReceived();
            }
        }

        private int GetPlayId(Dictionary<string, object> deserializedMessage)
        {
            var playId = PlayTracker.GetPlayIdFromData(deserializedMessage);
            Logger.LogDebug("PVP", $"Received Play with Id: {playId}");
            return playId;
        }

        private void TrackPlay(int playId)
        {
            Logger.LogDebug("PVP", $"Processing Play with Id: {playId}");
            PlayTracker.TrackLastPlay(playId);
        }

        private void ExecuteOnMessage(Dictionary<string, object> deserializedMessage)
        {
            CommandFactory.Create(deserializedMessage).Execute();
        }
    }
}
