/*
 * Creates IHttp clients, with one variant that does not go through Unity.
 */
namespace BravoNor.Multiplayer.Networking
{
	public interface HttpFactory
	{
		IHttp Create();
		IHttp CreateWithoutUsingUnity();
	}
}
