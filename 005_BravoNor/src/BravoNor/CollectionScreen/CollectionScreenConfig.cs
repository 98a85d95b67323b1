using UnityEngine;
using BravoNor.DeckEditor;
using BravoNor.Engine;

namespace BravoNor.CollectionScreen
{
    /// <summary>
    /// Configuration data for the card collection screen.
    /// </summary>
    public class CollectionScreenConfig : CardScreenConfig
    {
        /// <summary>
        /// The faction whose collection this screen configuration applies to.
        /// </summary>
        public FactionType Faction;
    }
}
