/*
 * Wraps another web request processor so that each request is sent only once the auth token
 * checker reports ready. Process builds an AuthCheckCancelable, starts it and returns it at once.
 * The cancelable asks the checker to call HandleAuthReady, which hands the stored request to the
 * injected inner processor and keeps the inner cancelable it gets back. A Cancel before readiness
 * clears the stored request, so the later callback sends nothing. A Cancel after readiness is
 * forwarded to the inner cancelable.
 */
using BravoNor.Multiplayer.Identity;

namespace BravoNor.Multiplayer.Networking
{
    public class AuthCheckedWebRequestProcessor : WebRequestProcessor {
        [Inject]
        public ValidAuthTokenChecker ValidAuthTokenChecker { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        public Cancelable Process(WebRequest request)
        {
            var cancelable = new AuthCheckCancelable(request, WebRequestProcessor, ValidAuthTokenChecker);
            cancelable.Start();
            return cancelable;
        }

        private class AuthCheckCancelable : Cancelable
        {
            private Cancelable WrappedCancelable;
            private WebRequest WebRequest;
            private readonly WebRequestProcessor WebRequestProcessor;
            private readonly ValidAuthTokenChecker ValidAuthTokenChecker;

            public AuthCheckCancelable(WebRequest webRequest, WebRequestProcessor webRequestProcessor, ValidAuthTokenChecker validAuthTokenChecker)
            {
                WebRequest = webRequest;
                WebRequestProcessor = webRequestProcessor;
                ValidAuthTokenChecker = validAuthTokenChecker;
            }

            public void Start()
            {
                // With a checker that runs the action at once, the request is sent inside Start,
                // before Process returns.
                ValidAuthTokenChecker.InvokeWhenReady(HandleAuthReady);
            }

            private void HandleAuthReady()
            {
                // A null request means Cancel ran before the token was ready, so nothing is sent.
                if (WebRequest == null)
                {
                    return;
                }

                WrappedCancelable = WebRequestProcessor.Process(WebRequest);
            }

            public void Cancel()
            {
                WebRequest = null;

                if (WrappedCancelable != null)
                {
                    WrappedCancelable.Cancel();
                }
            }

            public bool IsRetrying
            {
                get {
                    // This stays false while the request is still waiting on the auth check,
                    // because no inner cancelable exists yet.
                    return WrappedCancelable != null && WrappedCancelable.IsRetrying;
                }
            }
        }
    }
}
