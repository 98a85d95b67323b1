/*
 * Passes the raw response body to a success callback unchanged and forwards error DTOs to a
 * failure callback. Both callbacks are fixed at construction, and there is no parsing, so no parse
 * error can occur here.
 */
using System;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class PassThroughWebRequestResponseHandler : WebRequestResponseHandler
    {
        private readonly Action<String> OnSuccess;
        private readonly Action<ServerErrorResponseDto> OnFailure;
        public PassThroughWebRequestResponseHandler(Action<String> successHandler, Action<ServerErrorResponseDto> failureHandler)
        {
            OnSuccess = successHandler;
            OnFailure = failureHandler;
        }

        public void HandleSuccessResponse(string responseBody)
        {
            OnSuccess(responseBody);
        }

        public void HandleErrorResponse(ServerErrorResponseDto errorDto)
        {
            OnFailure(errorDto);
        }
    }
}
