/*
 * Holds up to Rows*Columns card views for one page and places them in a grid inside PageBounds,
 * scaling each card to its cell or to a fixed override. CalcExtents must run before LayoutPage,
 * because it caches the page size, the cell size and the start offset that LayoutPage reads.
 * AddCard and RemoveCard keep Full in step with the card count. SetVisible moves every held card
 * to either the page or HidePoint, and that choice also sets where later layouts attach cards.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.UI
{
    public class CardPageLayout
    {
        public int Rows;
        public int Columns;

        public Vector2 Padding;
        public Vector2 CardScaleOverride;

        public bool AutoScale; // disregard card-specified size and attempt to fit on page
        public bool PreserveAspect;

        /// <summary>
        /// True once the card count equals Rows*Columns; AddCard refuses new cards while it is set.
        /// </summary>
        public bool Full { get; private set; }

        public RectTransform PageBounds;
        public Transform HidePoint;

        private Transform ActiveAttachPoint;
        private float PageWidth, PageHeight;
        private float ElementWidth, ElementHeight;
        private Vector3 ElementStartOffset;

        private readonly List<CardView> CardViews = new List<CardView>();

        public void CalcExtents()
        {
            PageWidth = PageBounds.rect.width;
            PageHeight = PageBounds.rect.height;
            ElementWidth = PageWidth/Columns;
            ElementHeight = PageHeight/Rows;

            // LayoutPage subtracts this offset from each cell position, which shifts a card right
            // by half a cell and down by half a cell relative to the page's anchored position.
            // Example: a 400x300 page with 4 columns and 3 rows gives 100x100 cells and an offset
            // of (-50, 50) added to that position.
            ElementStartOffset = PageBounds.anchoredPosition3D + new Vector3(-ElementWidth / 2.0f, ElementHeight / 2f, 0);
        }

        public CardView GetOverlappingCard(Vector2 position)
        {
            foreach (var card in CardViews)
            {
                if (card.Overlaps(position))
                {
                    return card;
                }
            }
            return null;
        }

        public bool HasCard(CardView view)
        {
            return CardViews.Contains(view);
        }

        public bool AddCard(CardView view)
        {
            if (Full)
            {
                return false;
            }
            CardViews.Add(view);
            // Full is recomputed from the count, so it clears after a removal; a later change to
            // Rows or Columns is not reflected until the next add or remove.
            Full = CardViews.Count == Rows*Columns;
            return true;
        }

        public bool RemoveCard(CardView view)
        {
            bool ret = CardViews.Remove(view);
            Full = CardViews.Count == Rows*Columns;
            return ret;
        }

        public void SetVisible(bool visible)
        {
            ActiveAttachPoint = visible ? PageBounds : HidePoint;
            foreach (var card in CardViews)
            {
                card.GetGameObject().transform.SetParent(ActiveAttachPoint, false);
            }
        }

        public void LayoutPage()
        {
            if (CardViews.Count == 0)
            {
                return;
            }
            if (ActiveAttachPoint == null)
            {
                ActiveAttachPoint = PageBounds; // deal with cards that aren't in the page, but want to be laid out
            }
            for (int row = 0; row < Rows; row++)
            {
                for (int col = 0; col < Columns; col++)
                {
                    int i = row*Columns + col;
                    // Cards are placed row by row, and the whole layout ends at the first cell
                    // past the last card.
                    if (i >= CardViews.Count)
                    {
                        return;
                    }
                    var card = CardViews[i];
                    var baseSize = card.GetGameObject().GetComponent<BoxCollider2D>().size;

                    // With AutoScale, the card is scaled so that its collider size plus padding
                    // fills the cell. Example: a 100-wide cell with an 80-wide collider and 20
                    // padding gives scale 1.
                    float scaleX = AutoScale ? ElementWidth/(baseSize.x + Padding.x) : CardScaleOverride.x;
                    float scaleY = AutoScale ? ElementHeight/(baseSize.y + Padding.y) : CardScaleOverride.y;
                    if (PreserveAspect)
                    {
                        // The smaller of the two scales is used on both axes, so the card fits its
                        // cell without stretching.
                        float maxScale = Math.Min(scaleX, scaleY);
                        scaleX = maxScale;
                        scaleY = maxScale;
                    }

                    var x = ElementWidth*col;
                    var y = -ElementHeight*(row);
                    var position = new Vector3(x, y, 0);
                    // Scale and local position are set right after reparenting, so the final
                    // placement comes from those values and not from where the card was before.
                    card.GetGameObject().transform.SetParent(ActiveAttachPoint);
                    card.GetGameObject().transform.localScale = new Vector3(scaleX, scaleY, scaleX);

                    
                    card.GetGameObject().transform.localPosition = (position - ElementStartOffset);
                }
            }
        }
    }
}
