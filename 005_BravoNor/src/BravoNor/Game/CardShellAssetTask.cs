/*
 * Loads and caches the card shell prefab from a fixed resource path and returns the resulting
 * component as a CardView.
 */
using BravoNor.AnimationTasks;

namespace BravoNor.Game
{
    public class CardShellAssetTask : InstantiateAndCacheAssetTask<CardViewComponent>
    {
        public CardShellAssetTask() : base("Prefabs/CardShell/CardShell", null)
        {
        }

        public CardView GetView()
        {
            return base.Asset;
        }
    }
}
