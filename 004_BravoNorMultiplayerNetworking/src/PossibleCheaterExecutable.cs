/*
 * Handles a server report of a suspected cheat. It first records the event in the cheater metrics.
 * It then reports a send-play failure to the game state handler, made of a server-error game error
 * and an InvalidKill error response. That response carries the same "Invalid play detected" text
 * as both its debug and its detail message.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class PossibleCheaterExecutable : JsonExecutable {

        [Inject]
        public PvpCheaterMetrics CheatMetrics { private get; set; }

        [Inject]
        public GameStateUpdateHandler StateUpdater { private get; set; }

        public Dictionary<string,object> Data { get; set; }

        public void Execute()
        {
            CheatMetrics.Track();

            GameError newError = new GameError(GameErrorCode.ServerError);

            ServerErrorResponseDto newervalue = new ServerErrorResponseDto();
            newervalue.ErrorCode = ServerErrorResponseDto.ErrorCodes.InvalidKill;
            newervalue.ErrorDebug = "Invalid play detected";
            newervalue.ErrorDetail = "Invalid play detected";

            StateUpdater.HandleSendPlayError(newError, newervalue);
        }
    }
}
