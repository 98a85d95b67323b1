/*
 * HTTP GET and POST, each with an overload taking extra headers. Every call returns a Cancelable,
 * and the result arrives later through the response delegate as a status and body.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public interface IHttp
    {
        Cancelable Get(string url, HttpResponseDelegate responseDelegate);
        Cancelable Get(string url, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers);
        Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate);
        Cancelable Post(string url, string body, HttpResponseDelegate responseDelegate, Dictionary<string, string> headers);
	}
}
