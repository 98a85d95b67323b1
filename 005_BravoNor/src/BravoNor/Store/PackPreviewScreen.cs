/*
 * Unity screen component that spawns the preview view under an attach point and reports dismissal
 * through a signal that the mediator listens to.
 */
using BravoNor.Common;
using UnityEngine;
using strange.extensions.signal.impl;

namespace BravoNor.Store
{
    public class PackPreviewScreen : ScreenView<PackPreviewScreenContext>
    {
        public PackPreviewScreenView PackPreviewScreenPrefab;
        public RectTransform PackPreviewAttachPoint;
        public BravoNor.UI.GenericAnimatedScreenView EntranceAnimation;
        public Signal OnDismissedSignal = new Signal();

        public PackPreviewScreenView InstantiatePackPreviewScreen()
        {
            var packPreviewScreenView = (PackPreviewScreenView) Instantiate(PackPreviewScreenPrefab);
            // Passing false keeps the prefab's local position, rotation and scale relative to the
            // attach point, rather than preserving its world placement.
            packPreviewScreenView.transform.SetParent(PackPreviewAttachPoint,false);
            return packPreviewScreenView;
        }

        public void Dismiss()
        {
            // Only dispatches the signal; the slide-out and the screen pop are handled by
            // subscribers.
            OnDismissedSignal.Dispatch();
        }
    }
}
