/*
 * Names the auth-checked kind of web request processor.
 */
namespace BravoNor.Multiplayer.Networking
{
    public enum WebRequestProcessorNamedType
    {
        AuthChecked
    }
}
