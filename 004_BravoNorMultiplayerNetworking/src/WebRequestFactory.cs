/*
 * Builds WebRequest objects for JSON or plain-string POST and GET calls. Each one gets a response
 * handler that either deserializes the body into a type or passes it through. JSON POSTs get the
 * Content-Type provider. Auth and version headers are not added at creation; a caller adds them
 * afterwards with AddAuthTokenHeaders or AddVersionsHeaders. The factory only fills in requests
 * and never sends them.
 */
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Identity;
using BravoNor.Multiplayer.Networking;
using System;

namespace BravoNor.Multiplayer.Networking
{
    public class WebRequestFactory
    {
        /// <summary>
        /// Built in PostInject, so it is null until injection completes.
        /// </summary>
        private AuthedRequestHeaderProvider AuthedRequestHeaderProvider;

        [Inject]
        public JsonClassDeserializationWrapper JsonSerializer { private get; set; }

        [Inject]
        public AuthedIdentityProvider AuthedIdentityProvider { private get; set; }

        [Inject]
        public AuthTokenProvider AuthTokenProvider { private get; set; }

        [Inject]
        public AssetBundleInfoProvider AssetBundleInfoProvider { private get; set; }

        [Inject]
        public PlatformProvider PlatformProvider { private get; set; }

        [Inject]
        public BuildInfoProvider BuildInfoProvider { private get; set; }

        /// <summary>
        /// The auth header provider needs the injected identity and token providers, which are not
        /// yet set when field initializers run, so it is created here after injection.
        /// </summary>
        [PostConstruct]
        public void PostInject()
        {
            AuthedRequestHeaderProvider = new AuthedRequestHeaderProvider(AuthedIdentityProvider, AuthTokenProvider);
        }

        /// <summary>
        /// One instance is shared by every request, since it holds no state.
        /// </summary>
        readonly JsonRequestHeaderProvider JsonRequestHeaderProvider 
            = new JsonRequestHeaderProvider();

        /// <summary>
        /// A null requestData sends the body "{}" instead of a serialized null. Otherwise the data
        /// is serialized as TRequest, so the declared type and not the runtime type drives the
        /// JSON.
        /// </summary>
        public virtual WebRequest CreateSerializedJsonPostRequest
		<TRequest, TResponse>(string url, TRequest requestData,
			Action<TResponse> onSuccess, Action<ServerErrorResponseDto> onFailure)
			where TResponse : new()
		{
			var json = "{}";
			if (requestData != null)
			{
                json = JsonSerializer.Serialize(typeof(TRequest), requestData);
			}
			var request = new WebRequest
			{
				Url = url,
				IsPost = true,
                RequestBody = json,
                ResponseHandler = new DeserializeJsonWebRequestResponseHandler<TResponse>(JsonSerializer, onSuccess, onFailure)
            };
			AddWebRequestHeader(request, JsonRequestHeaderProvider);
			return request;
        }

        /// <summary>
        /// Uses object as the request type with null data, so the body is always "{}".
        /// </summary>
        public virtual WebRequest CreateSerializedJsonPostRequest<TResponse>(string url,
			Action<TResponse> onSuccess, Action<ServerErrorResponseDto> onFailure)
			where TResponse : new()
        {
            return CreateSerializedJsonPostRequest<object, TResponse>(url, null, onSuccess, onFailure);
        }

        /// <summary>
        /// The response body is dropped and onSuccess gets no arguments, so a caller learns only
        /// that the call succeeded.
        /// </summary>
        public virtual WebRequest CreateStringPostRequest(string url,
			Action onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            var request = new WebRequest
            {
                Url = url,
                IsPost = true,
                RequestBody = "{}",
                ResponseHandler = new PassThroughWebRequestResponseHandler(
                    (ignored) => onSuccess(),
                    onFailure)
            };
            // The fixed "{}" body is JSON, so the JSON content type is always added here.
            AddWebRequestHeader(request, JsonRequestHeaderProvider);
            return request;
        }
		
		public virtual WebRequest CreateStringPostRequest(string url, string data,
			bool isJsonData,
			Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
		{
			var request = new WebRequest
			{
				Url = url,
				IsPost = true,
				RequestBody = data,
				ResponseHandler = new PassThroughWebRequestResponseHandler(onSuccess, onFailure)
			};
			// With isJsonData false, no Content-Type provider is added and HeaderProviders stays
			// null until another header is added.
			if (isJsonData)
			{
				AddWebRequestHeader(request, JsonRequestHeaderProvider);
			}
			return request;
        }

        /// <summary>
        /// GET requests carry no body and no header providers. HeaderProviders is null unless auth
        /// or version headers are added later.
        /// </summary>
        public virtual WebRequest CreateSerializedJsonGetRequest<TResponse>(string url,
            Action<TResponse> onSuccess, Action<ServerErrorResponseDto> onFailure)
            where TResponse : new()
        {
            var request = new WebRequest
            {
                Url = url,
                IsPost = false,
                RequestBody = null,
                ResponseHandler = new DeserializeJsonWebRequestResponseHandler<TResponse>(JsonSerializer, onSuccess, onFailure)
            };
            return request;
        }

        public virtual WebRequest CreateStringGetRequest(string url, Action<string> onSuccess, Action<ServerErrorResponseDto> onFailure)
        {
            var request = new WebRequest
            {
                Url = url,
                IsPost = false,
                RequestBody = null,
                ResponseHandler = new PassThroughWebRequestResponseHandler(onSuccess, onFailure)
            };
            return request;
        }

        /// <summary>
        /// Adds a provider, not header values, so the token and identity are read only when the
        /// headers are built.
        /// </summary>
        public virtual void AddAuthTokenHeaders(WebRequest webRequest)
		{
            AddWebRequestHeader(webRequest, AuthedRequestHeaderProvider);
        }

        /// <summary>
        /// Adds the platform, content version and client version headers.
        /// </summary>
        public virtual void AddVersionsHeaders(WebRequest webRequest)
        {
            // A new provider is created on every call.
            AddWebRequestHeader(webRequest, new VersionsRequestHeaderProvider(AssetBundleInfoProvider, PlatformProvider, BuildInfoProvider));
        }

        /// <summary>
        /// Creates the list on first use. A provider added twice stays in the list twice, and
        /// AddHeaders then simply overwrites the same keys.
        /// </summary>
        private void AddWebRequestHeader(WebRequest webRequest, WebRequestHeaderProvider webRequestHeaderProvider)
        {
			if (webRequest.HeaderProviders == null)
			{
				webRequest.HeaderProviders = new System.Collections.Generic.List<WebRequestHeaderProvider>();
			}
			webRequest.HeaderProviders.Add(webRequestHeaderProvider);
		}
	}
}
