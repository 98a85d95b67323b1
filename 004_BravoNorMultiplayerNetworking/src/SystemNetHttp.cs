/*
 * Send attaches the body and headers, then starts the async void SendAsync without awaiting it, so
 * the caller gets its HttpCancelable back while the request is still in flight. SendAsync awaits
 * the shared client and then queues the delegate through the action router. The cancelable's token
 * is the state shared by the caller, the network calls and the queued callback, and each of those
 * stages checks it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using Newtonsoft.Json;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// GET and POST on System.Net.Http. The response delegate gets the status code and body on the
    /// main thread; a request that never reaches the server gets status 0 and a ConnectionError
    /// body; a cancelled request gets nothing.
    /// </summary>
    public class SystemNetHttp : IHttp
    {
        /// <summary>
        /// Shared by all requests with no timeout, so a request that never answers ends only
        /// through Cancel, and then no callback runs.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private readonly IActionRouter ActionRouter;

        public SystemNetHttp(IActionRouter actionRouter)
        {
            ActionRouter = actionRouter;
        }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate)
        {
            return Get(url, responseDelegate, null);
        }

        public Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, url), null, headers, responseDelegate);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate)
        {
            return Post(url, body, responseDelegate, null);
        }

        public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
        {
            // A null body becomes an empty string, so a POST always has content that can carry a
            // Content-Type.
            return Send(new HttpRequestMessage(HttpMethod.Post, url), body ?? "", headers, responseDelegate);
        }

        private Cancelable Send(HttpRequestMessage request, string body, Dictionary<string, string> headers, HttpResponseDelegate responseDelegate)
        {
            if (body != null)
            {
                request.Content = new StringContent(body);
                // Clears StringContent's default text/plain type, so the body goes untyped unless
                // a Content-Type header is passed.
                request.Content.Headers.ContentType = null;
            }
            foreach (var header in headers ?? new Dictionary<string, string>())
            {
                if (header.Value == null)
                {
                    continue;
                }
                // Content-Type, matched case-insensitively, is set on the content; Parse throws on
                // a malformed value, inside the caller's own call. A GET has no content, so its
                // Content-Type falls to the branch below.
                if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase) && request.Content != null)
                {
                    request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(header.Value);
                }
                else
                {
                    // The bool result is ignored, so a header the collection refuses is dropped
                    // without an error.
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            var cancelable = new HttpCancelable();
            SendAsync(request, responseDelegate, cancelable);
            return cancelable;
        }

        private async void SendAsync(HttpRequestMessage request, HttpResponseDelegate responseDelegate, HttpCancelable cancelable)
        {
            int status;
            string text;
            try
            {
                using (var response = await Client.SendAsync(request, cancelable.Source.Token))
                {
                    // A 404 or 500 does not throw here; its code and body go to the delegate like
                    // any other response.
                    status = (int)response.StatusCode;
                    text = await response.Content.ReadAsStringAsync(cancelable.Source.Token);
                }
            }
            catch (Exception e) when (!cancelable.Source.IsCancellationRequested)
            {
                status = 0;
                text = JsonConvert.SerializeObject(new ServerErrorResponseDto
                {
                    ErrorCode = ServerErrorResponseDto.ErrorCodes.ConnectionError,
                    ErrorDetail = e.Message
                });
            }
            catch (Exception)
            {
                // A cancelled request ends here, whatever it threw, and no callback runs.
                return;
            }
            ActionRouter.RouteActionToMainThread(() =>
            {
                // Checked again because Cancel may come after the response but before the queued
                // action runs.
                if (!cancelable.Source.IsCancellationRequested)
                {
                    responseDelegate(status, text);
                }
            });
        }

        private class HttpCancelable : Cancelable
        {
            public readonly CancellationTokenSource Source = new CancellationTokenSource();

            public bool IsRetrying
            {
                get { return false; }
            }

            public void Cancel()
            {
                Source.Cancel();
            }
        }
    }
}
