/*
 * Asks the server to set up the matched game by posting a body that holds only the game id, such
 * as {"gi": ticket}, to the init URL. Only the error path is handled here: a server error is
 * turned into a GameError and passed, with the raw response, to GameStateUpdateHandler.
 */
using BravoNor.Core.Serialization;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpGameInitializer
    {
        [Inject]
        public PvpDataPoster PvpDataPoster { private get; set; }

        [Inject]
        public PvpGameMessageFactory MessageFactory { private get; set; }

        [Inject]
        public MultiplayerUrlFactory MultiplayerConfig { private get; set; }

        [Inject]
        public JsonWrapper JsonWrapper { private get; set; }

        [Inject] 
        public GameStateUpdateHandler GameStateUpdateHandler{ private get; set; }

        public virtual void InitializeGame()
        {
            var initUrl = MultiplayerConfig.GetUrl(MpCompleteUrl.InitGame);
            var data = GetPostData();
            PvpDataPoster.Post(initUrl, data, HandleError);
        }

        void HandleError(ServerErrorResponseDto serverErrorResponse)
        {
            var error = GetError(serverErrorResponse);
            GameStateUpdateHandler.HandleGameInitializationError(error, serverErrorResponse);
        }

        /// <summary>
        /// ConnectionError becomes SERVER_CONNECTION_ERROR; every other error code becomes
        /// UNEXPECTED_SERVER_RESPONSE.
        /// </summary>
        private static GameError GetError(ServerErrorResponseDto serverErrorResponse)
        {
            if (serverErrorResponse.ErrorCode != ServerErrorResponseDto.ErrorCodes.ConnectionError)
                return new GameError(GameErrorCode.UNEXPECTED_SERVER_RESPONSE);
            return new GameError(GameErrorCode.SERVER_CONNECTION_ERROR);
        }

        string GetPostData()
        {
            // The factory's message already carries the game id, so no other key is added.
            var newMessage = MessageFactory.CreateGameMessage();
            return JsonWrapper.Serialize(newMessage);
        }
    }
}
