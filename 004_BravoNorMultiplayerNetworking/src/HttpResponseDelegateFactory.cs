/*
 * Builds HTTP response callbacks that log each response and route it by status code. Exactly 200
 * sends the raw body to the success action. Any other status becomes a ServerErrorResponseDto
 * passed to the failure action. That DTO carries the status and the requested URL whether the body
 * parsed, was empty or failed to parse.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class HttpResponseDelegateFactory
    {
        [Inject]
        public JsonClassDeserializationWrapper JsonSerializer { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public HttpResponseDelegate GenerateHttpResponseDelegate(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            // The returned lambda captures url and both actions, so each delegate serves the one
            // call it was built for.
            return (status, responseBody) =>
            {
                ChannelLogger.LogDebug("NET", $"Response Received for url: {url}\n response status code: {status}\n response body: {responseBody}");

                if (IsSuccess(status))
                {
                    onSuccess(responseBody);
                }
                else
                {
                    HandleFailure(status, url, onFailure, responseBody);
                }
            };
        }

        protected virtual bool IsSuccess(int statusCode)
        {
            // Only 200 counts as success; 201 or 204 go down the failure path.
            return 200 == statusCode;
        }

        protected virtual void HandleFailure(int statusCode, string url, Action<ServerErrorResponseDto> onFailure, string responseBody)
        {
            var errorDto = TryParseErrorResponse(statusCode, url, responseBody);
            onFailure(errorDto);
        }

        private ServerErrorResponseDto TryParseErrorResponse(int statusCode, string url, string responseBody)
        {
            if (string.IsNullOrEmpty(responseBody))
            {
                return new ServerErrorResponseDto()
                {
                    ErrorDetail = "Empty response body",
                    StatusCode = statusCode,
                    RequestedUrl = url
                };
            }

            try
            {
                // The catch below handles two cases: a body that is not a valid error object, and
                // a body that deserializes to null, which makes the next line throw.
                var dto = (ServerErrorResponseDto) JsonSerializer.Deserialize(typeof(ServerErrorResponseDto), responseBody);
                dto.StatusCode = statusCode;
                dto.RequestedUrl = url;
                return dto;
            }
            catch (Exception)
            {
                // The unparsed body is kept in ErrorDebug, so the raw server reply is still
                // available.
                return new ServerErrorResponseDto()
                {
                    ErrorDetail = "Could not parse ServerErrorResponseDto",
                    ErrorDebug = responseBody,
                    StatusCode = statusCode,
                    RequestedUrl = url
                };
            }
        }
    }
}
