/*
 * Requests new PvP messages from the server. Each poll posts the game id and the last message id
 * to the poll URL, unless the game is over. The handle of the latest post is kept so that
 * StopPolling can cancel it and IsFailing can report whether it is retrying. Errors become a
 * MESSAGE_POLL_ERROR for GameStateUpdateHandler.
 */
using BravoNor.Core.Serialization;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpMessagePoller
    {
        [Inject] public MultiplayerUrlFactory MultiplayerConfig { private get; set; }
        [Inject] public JsonWrapper JsonWrapper { private get; set; }
        [Inject] public PvpGameMessageFactory MessageFactory { private get; set; }
        [Inject] public PvpDataPoster DataPoster { private get; set; }
        [Inject] public GameStateUpdateHandler StateUpdateHandler { private get; set; }
        [Inject] public PvpMessageIdProvider MessageIdProvider { private get; set; }

        [Inject] public GameStateUtils GameStateUtils { private get; set; }

        /// <summary>
        /// Starts as the null handle, so StopPolling and IsFailing have something to call before
        /// the first poll.
        /// </summary>
        Cancelable CurrentHandle = NullCancelable.Instance;

        public virtual void PollForMessages()
        {
            if (ShouldSendRequest())
            {
                SendRequestForMessages();
            }
        }

        private void SendRequestForMessages()
        {
            string url = MultiplayerConfig.GetUrl(MpCompleteUrl.PvPPoll);
            long lastMessageId = MessageIdProvider.GetLastMessageId();
            var idMessage = MessageFactory.CreateGameMessage();
            // Gives a body such as {"gi": ticket, "l": "42"} when the last id is 42.
            idMessage.Add(PvPDataKey.LastMessageId, lastMessageId.ToString());

            var requestBody = JsonWrapper.Serialize(idMessage);

            // Each post replaces the stored handle, so only the latest poll can be stopped.
            CurrentHandle = DataPoster.Post(url, requestBody, HandleError);
        }

        private void HandleError(ServerErrorResponseDto response)
        {
            GameError error= new GameError(GameErrorCode.MESSAGE_POLL_ERROR);
            StateUpdateHandler.HandleMessagePollError(error, response);
        }

        private bool ShouldSendRequest()
        {
            return !GameStateUtils.IsGameOver();
        }

        /// <summary>
        /// Ends the polling: the poll under way is cancelled, so its answer is not processed and
        /// asks for no other.
        /// </summary>
        public virtual void StopPolling()
        {
            CurrentHandle.Cancel();
        }

        public bool IsFailing()
        {
            return CurrentHandle.IsRetrying;
        }
    }
}
