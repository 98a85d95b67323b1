/*
 * Callback that receives an HTTP status code and response body.
 */
namespace BravoNor.Multiplayer.Networking
{
	public delegate void HttpResponseDelegate(int status, string body);
}
