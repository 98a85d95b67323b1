/*
 * Command for inventory received from a purchase; its Execute only writes one debug line to the
 * logger's MTX channel and changes no state.
 */
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Purchasing;
using BravoNor.Identity;

namespace BravoNor.Purchasing
{
    public class InventoryReceivedFromPurchaseCommand : HeroesCommand
    {       
        [Inject]		
        public BravoNor.Engine.ChannelLogger ChannelLogger { private get; set; }

        public InventoryReceivedFromPurchaseCommand()
        {
        }

        public override void Execute()
        {
            ChannelLogger.LogDebug("MTX", "[InventoryReceivedFromPurchaseCommand] Execute (not implemented yet");
        }
    }
}
