/*
 * Ordered, labelled groups of heroes and cards that a preview screen shows, with one group view
 * per list index.
 */
using System.Collections.Generic;

namespace BravoNor.Store
{
    public class PackPreviewPresentation
    {
        public readonly List<PreviewGroup> Groups = new List<PreviewGroup>();

        public class PreviewGroup
        {
            public string LeftHeaderLabel;
            public string CenterHeaderLabel;
            public string RightHeaderLabel;
            public HeroesAndOrCards Contents;
            public bool GuaranteedGroup;
        }
    }
}
