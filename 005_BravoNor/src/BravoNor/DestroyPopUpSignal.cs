/*
 * Strange IoC signal that carries no arguments when dispatched.
 */
namespace BravoNor
{
	public class DestroyPopUpSignal : strange.extensions.signal.impl.Signal {}
}
