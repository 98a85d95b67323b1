/*
 * Something that acts on a raw byte array.
 */
namespace BravoNor.Multiplayer.Networking
{
    public interface IByteExecutable
    {
        void Execute(byte[] bytes);
    }
}
