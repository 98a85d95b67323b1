/*
 * Builds the debug scope named Purchasing with one boolean toggle.
 */
using BravoNor.Cheats;

namespace BravoNor.Utilities
{
    /// <summary>
    /// The Purchasing scope's entries: the cheats purchase flow switch.
    /// </summary>
    public class PurchasingDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public CheatsConfig CheatsConfig { private get; set; }

        public PurchasingDebugEntrySetBuilder()
            : base("Purchasing")
        {
        }

        protected override void AddEntries(DebugEntryNode scope)
        {
            // The getter and setter lambdas read and write CheatsConfig on every use, so the
            // toggle shows changes made elsewhere.
            scope.AddChild(new BoolDataDebugEntryNode("Cheats purchase flow", () => CheatsConfig.UseCheatsPurchaseFlow, value => CheatsConfig.UseCheatsPurchaseFlow = value));
        }
    }
}
