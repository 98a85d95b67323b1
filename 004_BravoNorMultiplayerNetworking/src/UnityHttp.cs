/*
 * Send sets the headers on a UnityWebRequest, wraps it in a UnityHttpCancelable and starts
 * SendAndAnswer on the injected routine runner, returning the cancelable at once. The coroutine
 * owns the request and disposes it when it ends, and answers the delegate only if the cancelable
 * is not marked cancelled.
 */
using System.Collections;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;
using UnityEngine.Networking;

namespace BravoNor.Multiplayer.Networking
{
	/// <summary>
	/// HTTP requests through the engine's web requests. The delegate gets the status code (0 when
	/// the server could not be reached) and the body (the error when there is none).
	/// </summary>
	public class UnityHttp : IHttp
	{
		private readonly IRoutineRunner RoutineRunner;

		public UnityHttp(IRoutineRunner routineRunner)
		{
			RoutineRunner = routineRunner;
		}

		public Cancelable Get(string url, HttpResponseDelegate responseDelegate)
		{
			return Get(url, responseDelegate, null);
		}

		public Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
		{
			return Send(UnityWebRequest.Get(url), responseDelegate, headers);
		}

		public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate)
		{
			return Post(url, body, responseDelegate, null);
		}

		public Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
		{
			return Send(UnityWebRequest.Post(url, body), responseDelegate, headers);
		}

		private Cancelable Send(UnityWebRequest request, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers)
		{
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> header in headers)
				{
					request.SetRequestHeader(header.Key, header.Value);
				}
			}
			var cancelable = new UnityHttpCancelable(request);
			RoutineRunner.StartCoroutine(SendAndAnswer(request, cancelable, responseDelegate));
			return cancelable;
		}

		private IEnumerator SendAndAnswer(UnityWebRequest request, UnityHttpCancelable cancelable, HttpResponseDelegate responseDelegate)
		{
			using (request)
			{
				yield return request.SendWebRequest();
				// Checked only after the send returns, so a cancelled request is still disposed
				// but never reaches the delegate.
				if (cancelable.IsCancelled)
				{
					yield break;
				}
				// HTTP error codes such as 404 are not network errors, so they pass their real
				// code with the downloaded text.
				string body = request.isNetworkError ? request.error : request.downloadHandler.text;
				responseDelegate((int)request.responseCode, body);
			}
		}
	}
}
