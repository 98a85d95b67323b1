/*
 * Holds one card's input for HeroSelectScreenCardViewFactory: its id, loaded data, copy count and
 * marker flags.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.HeroSelect
{
    public class HeroSelectScreenCardViewConfig
    {
        public int CardId;
        public CardData CardData;
        public bool NeedNewMarker;
        public int Count;
        public bool HasNewCopy;
    }
}
