/*
 * A handle to an in-flight operation that can be cancelled or checked for retrying.
 */
namespace BravoNor.Multiplayer.Networking
{
	public interface Cancelable
	{
		bool IsRetrying { get; }
		void Cancel();
	}
}
