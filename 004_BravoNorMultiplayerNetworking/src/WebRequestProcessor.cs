/*
 * Runs a WebRequest and returns a handle that can cancel it.
 */
namespace BravoNor.Multiplayer.Networking
{
    public interface WebRequestProcessor
    {
        Cancelable Process(WebRequest request);
    }
}
