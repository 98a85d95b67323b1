using BravoNor.Engine.Data;
using strange.extensions.signal.impl;

namespace BravoNor.PackOpening
{
    /// <summary>
    /// A booster pack of the inventory was opened: its contents are in the inventory and the pack
    /// is gone from it.
    /// </summary>
    public class PackOpenedSignal : Signal<UnopenedBoosterPack>
    {
    }
}
