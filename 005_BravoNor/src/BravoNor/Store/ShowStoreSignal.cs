/*
 * A signal whose listeners receive one StoreTab value with each dispatch.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Store
{
	public class ShowStoreSignal : Signal<StoreTab>
	{
	}
}
