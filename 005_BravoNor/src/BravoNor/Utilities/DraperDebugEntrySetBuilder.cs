/*
 * Builds the debug scope named Draper. AddEntries gives it one child, a list node named Draper
 * attributes that draws on the injected attributes builder.
 */
using BravoNor.Draper;

namespace BravoNor.Utilities
{
    /// <summary>
    /// The Draper scope's entries: the player's current Draper attributes.
    /// </summary>
    public class DraperDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        [Inject]
        public DraperAttributesBuilderInterface DraperAttributesBuilder { private get; set; }

        public DraperDebugEntrySetBuilder()
            : base("Draper")
        {
        }

        protected override void AddEntries(DebugEntryNode scope)
        {
            scope.AddChild(new DraperAttributesListDebugEntryNode(DraperAttributesBuilder) { Name = "Draper attributes" });
        }
    }
}
