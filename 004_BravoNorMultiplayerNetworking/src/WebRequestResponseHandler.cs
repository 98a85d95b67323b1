/*
 * Receives either the raw body of a successful response or a server error DTO.
 */
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public interface WebRequestResponseHandler
    {
        void HandleSuccessResponse(string responseBody);
        void HandleErrorResponse(ServerErrorResponseDto errorDto);
    }
}
