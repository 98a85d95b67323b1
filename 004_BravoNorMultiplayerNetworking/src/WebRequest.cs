/*
 * Describes one HTTP request for a WebRequestProcessor to run: target, body, method, retry
 * settings, response handler and header providers.
 */
using System.Collections.Generic;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class WebRequest
    {
        public string Url;
        public string RequestBody;
        public bool IsPost;
        public bool DontUseUnity;
        /// <summary>
        /// Shared no-op, so RetryLogger can be invoked without a null check unless a caller sets it
        /// to null.
        /// </summary>
        private static readonly System.Action<ServerErrorResponseDto> NullDelegate = x => {};
        public System.Action<ServerErrorResponseDto> RetryLogger = NullDelegate;
        public WebRequestResponseHandler ResponseHandler;
        /// <summary>
        /// Stays null until a provider is added through WebRequestFactory.
        /// </summary>
        public List<WebRequestHeaderProvider> HeaderProviders;
        public int RetryCount;
        public float RetryWaitTimeSeconds;
        public int ForcedRetryCount;
    }
}
