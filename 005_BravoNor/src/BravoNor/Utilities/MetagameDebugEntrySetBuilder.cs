/*
 * Builds the debug scope named Metagame with one action entry, which dispatches
 * AddHeroesToLocalPlayerInventorySignal.
 */
using BravoNor.Core.Services;
using BravoNor.Inventory;

namespace BravoNor.Utilities
{
    /// <summary>
    /// The Metagame scope's entries: giving the player every hero.
    /// </summary>
    public class MetagameDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public AddHeroesToLocalPlayerInventorySignal AddHeroesToLocalPlayerInventorySignal { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        public MetagameDebugEntrySetBuilder()
            : base("Metagame")
        {
        }

        protected override void AddEntries(DebugEntryNode scope)
        {
            // The hero ids are fetched when the entry runs, not when it is built, so heroes added
            // to HeroDataService later are included.
            scope.AddChild(ActionEntry("Unlock all heroes", () => AddHeroesToLocalPlayerInventorySignal.Dispatch(HeroDataService.GetAllHeroIds())));
        }
    }
}
