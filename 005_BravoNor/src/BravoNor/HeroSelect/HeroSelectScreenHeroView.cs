/*
 * Shows one hero avatar under this transform, loaded asynchronously through
 * HeroViewFromGuidFactory, with a spinner shown while it loads. Each StartLoadingAvatar cancels
 * any pending load and destroys the avatar already attached, so at most one is present. When the
 * new view arrives, it is parented here, put on this object's layer, animated and placed using the
 * HeroSelectViewParameters passed in.
 */
using Assets.Scripts.UI;
using BravoNor.Common;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.HeroSelect
{
    public class HeroSelectScreenHeroView : MonoBehaviour
    {
        public AssetLoadingSpinnerView AssetLoadingSpinnerView;
        
        private ResourceLoadRequest ActiveLoadRequest;
        private GameObject AttachedGameObject;

        public void StartLoadingAvatar(string assetId, HeroSelectViewParameters hero, HeroViewFromGuidFactory heroViewFactory)
        {
            this.HandleAnyLoadStarted();
            this.ActiveLoadRequest = heroViewFactory.CreateHeroAsync(assetId, (HeroView heroView) =>
            {
                this.HandleHeroViewCreated(hero, heroView);
            });
        }

        private void HandleAnyLoadStarted()
        {
            this.StopActiveLoadRequest();
            this.RemoveAttachedGameObject();
            this.ShowLoadingSpinner();
        }

        private void HandleAnyLoadFinished(GameObject go)
        {
            // The field is cleared so that a later StopActiveLoadRequest does not cancel a load
            // that already finished.
            this.ActiveLoadRequest = null;
            this.AttachedGameObject = go;
			// Passing false keeps the view's local transform rather than its world placement.
			go.transform.SetParent(this.transform, false);

			// Set layer of all children to the parents layer
			int parentLayer = this.transform.gameObject.layer;
			// The layer is applied to every child so that the whole avatar renders on this view's
			// layer.
			UIUtilities.SetLayerRecursively(go, parentLayer);

			this.HideLoadingSpinner();
        }

        private void HandleHeroViewCreated(HeroSelectViewParameters hero, HeroView heroView)
        {
            this.HandleAnyLoadFinished(heroView.GetGameObject());
            heroView.SetIdle(IdleType.IdleRegular);
            HeroAvatarView avatar = heroView.GetAvatar();
            avatar.PlaySelectScreenAnimation();

            if (hero.ShowPowered)
            {
                heroView.PrimaryPowerActivate();
            }

            float scale = hero.Scale;
            Vector2 scootch = hero.Scootch;

            GameObject heroGo = heroView.GetGameObject();
            // Scale and position are set after parenting, so both are relative to this view.
            // Example: Scale 0.8 and Scootch (10, -5) give localScale (0.8, 0.8, 0.8) and
            // localPosition (10, -5, 0).
            heroGo.transform.localScale = new Vector3(scale, scale, scale);
            Vector3 newPos = new Vector3(scootch.x, scootch.y, 0f);
            heroGo.transform.localPosition = newPos;
        }

        private void ShowLoadingSpinner()
        {
            this.AssetLoadingSpinnerView.Show();
        }

        private void HideLoadingSpinner()
        {
            this.AssetLoadingSpinnerView.Hide();
        }

        /// <summary>
        /// Cancels only the pending load; the spinner and any attached avatar stay as they are.
        /// </summary>
        public void StopActiveLoadRequest()
        {
            if (this.ActiveLoadRequest != null)
            {
                this.ActiveLoadRequest.Cancel();
                this.ActiveLoadRequest = null;
            }
        }

        private void RemoveAttachedGameObject()
        {
            if (this.AttachedGameObject != null)
            {
                GameObject.Destroy(this.AttachedGameObject);
                this.AttachedGameObject = null;
            }
        }
    }
}
