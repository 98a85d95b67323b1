/*
 * Callback that receives the raw bytes of one socket message.
 */
namespace BravoNor.Multiplayer.Networking
{
    public delegate void MessageHandler(byte[] data);
}
