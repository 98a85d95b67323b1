/*
 * Sends GET or POST web requests and retries failures according to each request's retry count and
 * delay. Process registers the request in OutstandingWebRequests, starts the first attempt and
 * returns a WrappedCancelable. That handle stays valid for the caller through every retry. Each
 * failure is either logged and retried, at once or after a delay, or, once retries run out, the
 * request is untracked and its error handler is called. Success untracks the request before
 * calling the success handler. Tracking is per processor instance.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
        public class JsonWebRequestProcessor : WebRequestProcessor
        {
            [Inject]
            public HttpFactory HttpFactory { private get; set; }
            
            [Inject]
            public ChannelLogger ChannelLogger { private get; set; }

            [Inject]
            public HttpResponseDelegateFactory ResponseDelegateFactory { private get; set; }

            [Inject]
            public CancelableDelayHandler CancelableDelayHandler { private get; set; }

            /// <summary>
            /// Retry bookkeeping for one in-flight request; RemainingRetryCount counts down from
            /// the request's RetryCount.
            /// </summary>
            protected class OutstandingWebRequestState
            {
                public WrappedCancelable CurrentCancelableHttpRequest;
                public int RemainingRetryCount;
            }

            /// <summary>
            /// Handle given to callers. On each retry its inner Cancelable is swapped to the
            /// current HTTP call or the pending delay, so canceling stops whatever is running at
            /// that moment.
            /// </summary>
            protected class WrappedCancelable : Cancelable
            {
                public Cancelable Cancelable;
                public JsonWebRequestProcessor RequestProcessor;
                public WebRequest Request;
                public bool IsRetrying { get; set; }

                public void Cancel()
                {
                    Cancelable.Cancel();
                    // Cancel also untracks the request, so the same request object can be
                    // processed again afterwards.
                    RequestProcessor.RemoveRequest(Request);
                }
            }

            readonly Dictionary<WebRequest, OutstandingWebRequestState> OutstandingWebRequests = new Dictionary<WebRequest, OutstandingWebRequestState>();

            public Cancelable Process(WebRequest request)
            {
                // Requests are dictionary keys, so the same object cannot be processed again until
                // success, final failure or cancel removes it.
                if (OutstandingWebRequests.ContainsKey(request))
                {
                    throw new Exception("Attempting to Process an in-flight WebRequest");
                }

                var wrappedCancelableHttpRequest = new WrappedCancelable
                {
                    RequestProcessor = this,
                    Request = request
                };

                var outstandingState = new OutstandingWebRequestState
                {
                    CurrentCancelableHttpRequest = wrappedCancelableHttpRequest,
                    RemainingRetryCount = request.RetryCount
                };

                // The request is tracked before sending, because a callback that fires during
                // DoPostOrGetRequest must find it in order to retry or untrack it.
                OutstandingWebRequests[request] = outstandingState;

                var cancelable = DoPostOrGetRequest(request);

                // This is set after the call returns, so it can land after a synchronous response
                // has already finished the request.
                wrappedCancelableHttpRequest.Cancelable = cancelable;

                return wrappedCancelableHttpRequest;
            }

            private Cancelable DoPostOrGetRequest(WebRequest request)
            {
                // Headers are rebuilt and a new HTTP client is created on every attempt, so the
                // header providers run again for each retry.
                var httpHeaders = BuildHeadersFromRequest(request);

                var httpClient = request.DontUseUnity ? HttpFactory.CreateWithoutUsingUnity() : HttpFactory.Create();
                
                // Non-POST requests become GETs, and RequestBody is not sent.
                if (!request.IsPost)
                {
                    return DoGet(httpClient, request.Url, httpHeaders,
                        response => HandleRequestSuccess(request, response),
                        (response) => HandleRequestFailure(request, response));
                }
                
                return DoPost(httpClient, request.Url, request.RequestBody, httpHeaders,
                    response => HandleRequestSuccess(request, response),
                    (response) => HandleRequestFailure(request, response));
            }

            protected void ReprocessRequest(WebRequest request)
            {
                if (!IsAnOutstanding(request))
                {
                    throw new Exception("Attempting to re-process a WebRequest that is not in-flight");
                }

                // Read before sending: a response callback that fires synchronously may untrack the
                // request. IsRetrying stays true until success, cancel, or removal clears it.
                var wrappedCancelable = OutstandingWebRequests[request].CurrentCancelableHttpRequest;
                wrappedCancelable.IsRetrying = true;
                // The wrapper is kept and only its inner handle changes, so the caller's
                // Cancelable now cancels this new attempt.
                wrappedCancelable.Cancelable = DoPostOrGetRequest(request);
            }

            private Dictionary<string, string> BuildHeadersFromRequest(WebRequest request)
            {
                var httpHeaders = new Dictionary<string, string>();
                if (request.HeaderProviders != null)
                {
                    foreach (var headerProvider in request.HeaderProviders)
                    {
                        headerProvider.AddHeaders(httpHeaders);
                    }
                }
                return httpHeaders;
            }

            private void HandleRequestSuccess(WebRequest request, string successBody)
            {
                // Untracking first lets the success handler process the same request object again
                // without hitting the in-flight check.
                RemoveRequest(request);
                request.ResponseHandler.HandleSuccessResponse(successBody);
            }

            /// <summary>
            /// Public so WrappedCancelable can untrack the request; calling it for an untracked
            /// request does nothing.
            /// </summary>
            public void RemoveRequest(WebRequest request)
            {
                if (IsAnOutstanding(request))
                {
                    OutstandingWebRequests[request].CurrentCancelableHttpRequest.IsRetrying = false;
                    OutstandingWebRequests.Remove(request);
                }
            }

            private void HandleRequestFailure(WebRequest request, ServerErrorResponseDto errorDto)
            {
                if (IsAnOutstanding(request))
                {
                    // Only tracked requests may retry. An untracked one, for example after cancel,
                    // has its error delivered once with no retry.
                    DecideToRetryOrNot(request, errorDto);
                }
                else
                {
                    request.ResponseHandler.HandleErrorResponse(errorDto);
                }
            }

            private bool IsAnOutstanding(WebRequest request)
            {
                return OutstandingWebRequests.ContainsKey(request);
            }

            private void DecideToRetryOrNot(WebRequest request, ServerErrorResponseDto errorDto)
            {
                var outstandingState = OutstandingWebRequests[request];

                // Worked count: RetryCount 3 gives one first try plus three retries, and the
                // fourth failure sees zero and ends. RetryCount 0 ends on the first failure. A
                // negative count moves away from zero, so retries go on until success or cancel.
                if (ShouldStopTrying(outstandingState))
                {
                    CleanupAndFireFinalErrorDelegate(request, errorDto);
                }
                else
                {
                    // RetryLogger sees each error that leads to a retry; the final error goes only
                    // to HandleErrorResponse.
                    request.RetryLogger(errorDto);
                    RetryRequest(request, outstandingState);
                }
            }

            private void RetryRequest(WebRequest request, OutstandingWebRequestState state)
            {
                state.RemainingRetryCount--;

                if (request.RetryWaitTimeSeconds > 0) // don't delay if set to 0 or -1
                {
                    WaitThenReprocessRequest(request, request.RetryWaitTimeSeconds);
                }
                else
                {
                    ReprocessRequest(request);
                }
            }

            private void CleanupAndFireFinalErrorDelegate(WebRequest request, ServerErrorResponseDto errorDto)
            {
                // Untracking before the handler runs lets that handler process the request again.
                OutstandingWebRequests.Remove(request);
                request.ResponseHandler.HandleErrorResponse(errorDto);
            }

            private static bool ShouldStopTrying(OutstandingWebRequestState state)
            {
                return state.RemainingRetryCount == 0;
            }

            private void WaitThenReprocessRequest(WebRequest request, float seconds)
            {
                // The delay's cancelable replaces the inner handle, so canceling while waiting
                // stops the delay rather than an HTTP call that has already finished.
                var cancelable = CancelableDelayHandler.Delay(seconds, () => OnReprocessDelayComplete(request));

                var wrappedCancelable = OutstandingWebRequests[request].CurrentCancelableHttpRequest;
                wrappedCancelable.IsRetrying = true;
                wrappedCancelable.Cancelable = cancelable;
            }

            private void OnReprocessDelayComplete(WebRequest request)
            {
                // ReprocessRequest throws if the request was untracked in the meantime.
                ReprocessRequest(request);
            }

            protected virtual Cancelable DoGet(IHttp http, string url, Dictionary<string, string> headers, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
            {
                ChannelLogger.LogDebug("NET", $"[JsonWebRequestProcessor] DoGet url: {url}");
                // Each attempt gets a fresh response delegate. Its split between status 200 and
                // everything else decides whether HandleRequestSuccess or HandleRequestFailure
                // runs.
                var responseHandler = GenerateHttpResponseDelegate(url, onSuccess, onFailure);
                return http.Get(url, responseHandler, headers);
            }

            protected virtual Cancelable DoPost(IHttp http, string url, string body, Dictionary<string, string> headers, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
            {
                ChannelLogger.LogDebug("NET", $"[JsonWebRequestProcessor] DoPost url: {url} body: {body}");
                var responseHandler = GenerateHttpResponseDelegate(url, onSuccess, onFailure);
                return http.Post(url, body, responseHandler, headers);
            }

            private HttpResponseDelegate GenerateHttpResponseDelegate(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
            {
                return ResponseDelegateFactory.GenerateHttpResponseDelegate(url, onSuccess, onFailure);
            }
        }
    }
