/*
 * Load task for a card's in-hand sprite: it stores the loaded sprite, marks itself complete, and
 * later hands the sprite to a CardView.
 */
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Game
{
    public class CardInHandSpriteAssetTask : LoadAssetTask<Sprite>, CardShellPieceProvider
    {
        private Sprite Sprite;
        public CardInHandSpriteAssetTask(string path, string backupPath = null) : base(path, backupPath)
        {}

        protected override void HandleResourceLoaded(Sprite resourceObject)
        {
            Sprite = (resourceObject);
            Complete();
        }

        /// <summary>
        /// Passes a null sprite if called before HandleResourceLoaded has run.
        /// </summary>
        public void AddAssetToCardShell(CardView cardShell)
        {
            cardShell.SetInHandSpriteAsset(Sprite);
        }
    }
}
