/*
 * Posts string data to the PVP server and routes replies into response executables. Each post
 * becomes a WebRequest with auth headers, the non-Unity HTTP client and retry settings, and is
 * handed to the WebRequestProcessor. A successful body is decoded as JSON, turned into an
 * executable by HttpResponseCommandFactory and run at once.
 */
using System.Collections.Generic;
using BravoNor.Core.Serialization;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpDataPoster
    {
        [Inject]
        public WebRequestProcessor WebRequester { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public HttpResponseCommandFactory ResponseHandlerFactory { private get; set; }

        [Inject]
        public JsonWrapper JsonWrapper { private get; set; }

        [Inject]
        public ServerRequestErrorLogger ServerRequestErrorLogger { private get; set; }

        /// <summary>
        /// Three retries five seconds apart: up to four attempts, with at least 15 seconds of
        /// waiting before the final error.
        /// </summary>
        public static readonly RetryParameters DefaultRetryParameters = new RetryParameters()
        {
            RetryCount = 3,
            RetryDelay = 5
        };

        public virtual Cancelable Post(string url, string data, System.Action<ServerErrorResponseDto> errorHandler)
        {
            var webRequest = CreatePostRequest(url, data, errorHandler, DefaultRetryParameters);
            return WebRequester.Process(webRequest);
        }

        public virtual Cancelable PostWithoutRetries(string url, string data, System.Action<ServerErrorResponseDto> errorHandler)
        {
            // Uses RetryParameters' default values instead of DefaultRetryParameters.
            var webRequest = CreatePostRequest(url, data, errorHandler, new RetryParameters());
            return WebRequester.Process(webRequest);
        }

        private WebRequest CreatePostRequest(string url, string data, System.Action<ServerErrorResponseDto> errorHandler, RetryParameters retryData)
        {
            var webRequest = WebRequestFactory.CreateStringPostRequest(url, data, true, SendToResponseHandler, errorHandler);
            WebRequestFactory.AddAuthTokenHeaders(webRequest);
            webRequest.RetryCount = retryData.RetryCount;
            webRequest.RetryWaitTimeSeconds = retryData.RetryDelay;
            webRequest.DontUseUnity = true;
            // Only failures that lead to a retry reach this logger.
            webRequest.RetryLogger = ServerRequestErrorLogger.LogError;
            return webRequest;
        }

        private void SendToResponseHandler(string body)
        {
            // A body that does not decode to a JSON object gives null. The factory turns null into
            // a NullExecutable, so such a body is ignored.
            var responseBody = JsonWrapper.Deserialize(body) as Dictionary<string, object>;
            var handler = ResponseHandlerFactory.Create(responseBody);
            handler.Execute();
        }
    }
}
