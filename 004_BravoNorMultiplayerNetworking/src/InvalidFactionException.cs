/*
 * Exception type that carries only a message.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class InvalidFactionException : System.Exception {
        public InvalidFactionException(string msg) : base(msg) {}
    }
}
