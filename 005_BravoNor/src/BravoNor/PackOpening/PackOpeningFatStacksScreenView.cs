/*
 * Unity view for the pack opening screen, exposing the stack scene, its presentation config and
 * the summary screen prefab with its attach point for the mediator.
 * InstantiatePackOpeningSummaryScreen clones the prefab under the attach point and keeps its local
 * layout.
 */
using BravoNor.Common;
using BravoNor.UI;
using UnityEngine;

namespace BravoNor.PackOpening
{
    public class PackOpeningFatStacksScreenView : ScreenView<PackOpeningFatStacksContext>
    {
        public PackOpeningFatStacksScene FatStacksScene;

        public PackOpeningSummaryScreenView PackOpeningSummaryScreenPrefab;
        public RectTransform PackOpeningSummaryScreenAttachPoint;

        public PackOpeningFatStacksPresentationConfig PresentationConfig;

        public PackOpeningSummaryScreenView InstantiatePackOpeningSummaryScreen()
        {
            var screenView = GameObject.Instantiate(PackOpeningSummaryScreenPrefab);
            screenView.transform.SetParent(PackOpeningSummaryScreenAttachPoint, false);
            return screenView;
        }
    }

    /// <summary>
    /// Context given to the screen; Presentation supplies the packs and their rewards.
    /// </summary>
    public class PackOpeningFatStacksContext 
    {
        public PackOpeningScreenConfig Presentation;
    }
}
