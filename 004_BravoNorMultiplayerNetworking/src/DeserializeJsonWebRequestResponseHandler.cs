/*
 * Turns a successful response body into an object of type T and hands it to a success callback,
 * while error DTOs go straight to a failure callback. The deserializer and both callbacks are
 * fixed at construction.
 */
using System;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class DeserializeJsonWebRequestResponseHandler<T> : WebRequestResponseHandler
    {
        private readonly JsonClassDeserializationWrapper Deserializer;
        private readonly Action<T> OnSuccess;
        private readonly Action<ServerErrorResponseDto> OnFailure;
        public DeserializeJsonWebRequestResponseHandler(JsonClassDeserializationWrapper deserializer, Action<T> successHandler, Action<ServerErrorResponseDto> failureHandler)
        {
            Deserializer = deserializer;
            OnSuccess = successHandler;
            OnFailure = failureHandler;
        }

        public void HandleSuccessResponse(string responseBody)
        {
            // The cast throws InvalidCastException if the wrapper returns another type. A
            // deserialization exception propagates out of this method, and OnFailure is not
            // called.
            T deserializeObject = (T) Deserializer.Deserialize(typeof(T), responseBody);
            OnSuccess(deserializeObject);
        }

        public void HandleErrorResponse(ServerErrorResponseDto errorDto)
        {
            OnFailure(errorDto);
        }
    }
}
