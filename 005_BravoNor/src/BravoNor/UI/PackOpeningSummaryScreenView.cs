/*
 * Card screen view whose only addition is a reference to the summary presentation config.
 */
using BravoNor.DeckEditor;
using UnityEngine;

namespace BravoNor.UI
{
    public class PackOpeningSummaryScreenView : CardScreenView
    {
        public PackOpeningSummaryPresentationConfig PresentationConfig;
    }
}
