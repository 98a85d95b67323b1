/*
 * Handles a MatchFailed response by reporting a matchmaking error. The response Data is not read,
 * so the reported ServerErrorResponseDto is empty, with no status, URL or detail.
 */
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchFailedExecutable : JsonExecutable, IExecutable
    {
        [Inject]
        public MatchmakingStateUpdateHandler MatchMakingState { private get; set; }

        public Dictionary<string, object> Data { get; set; }
        
        public void Execute()
        {
            MatchMakingState.HandleMakeMatchError(new ServerErrorResponseDto());
        }
    }
}
