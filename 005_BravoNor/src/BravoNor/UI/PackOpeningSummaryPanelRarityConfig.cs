/*
 * Serializable per-rarity summary panel data: the localization key for that rarity's header.
 */
using System;
using UnityEngine;

namespace BravoNor.UI
{
    [Serializable]
    public class PackOpeningSummaryPanelRarityConfig
    {
        public string HeaderLocKey;
    }
}
