using System;
using System.Collections.Generic;
using BravoNor.Game;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
  // Arranges cards in paged rows/columns determined by static size variables
  // The status of the cards isn't important here -  this is just managing the layout of the Card Views
  [RequireComponent(typeof(RectTransform))]
  public class CardBookView : View
  {
    // Bounds of the rectangle that defines where child GameObjects are placed
    private RectTransform PageBounds;

    // Number above which pages start being created and both rows/columns auto shrink to accomodate
    public int PageRows;
    /// <summary>
    /// Page capacity comes from PageRows and PageColumns in CardPageLayout, not from this class.
    /// </summary>
    public int PageColumns;

    public bool AutoScalePageElements;
    public bool PreserveAspectRatio;
    public Vector2 ElementScaleOverride;
    public Vector2 ElementPadding;

    public GameObject LeftArrow;
    public GameObject RightArrow;
    public Transform OffscreenPageAttachPoint;

    // Cards may exist that exist out of the book, so we were careful here to not set child state
    private readonly List<CardView> Cards = new List<CardView>();
    // Pages to hold lists of cards arranged via matrix
    private readonly List<CardPageLayout> Pages = new List<CardPageLayout>();

    public Signal PageLeftSignal = new Signal();
    public Signal PageRightSignal = new Signal();
    public Signal PagesRebuiltSignal = new Signal();
    public Signal<int> PageToSignal = new Signal<int>();
    public Signal ResetSignal = new Signal();

    protected override void Awake()
    {
      PageBounds = GetComponent<RectTransform>();
    }

    public void OnPageLeft()
    {
      PageLeftSignal.Dispatch();
    }

    public void OnPageRight()
    {
      PageRightSignal.Dispatch();
    }

    public void Clear()
    {
      Cards.Clear();
      Pages.Clear();
    }

    public void AddCard(CardView card)
    {
      // Duplicates are ignored. Cards keep the order they were added in until SortCards runs.
      if (!Cards.Contains(card))
      {
        Cards.Add(card);
      }
    }

    public void RemoveCard(CardView card)
    {
      // Removal only touches the open page: the last page, or a new empty page added if the last
      // one is full. Cards on earlier pages stay until BuildPages.
      Cards.Remove(card);

      CardPageLayout openPage = GetOpenPage();
      openPage.RemoveCard(card);
    }

    public int GetPageCount()
    {
      return Pages.Count;
    }

    // Find the first card in the book that overlaps the position
    public CardView GetFirstOverlappingCard(Vector2 position)
    {
      // Searches all cards in list order, including those on hidden pages.
      foreach (CardView cardView in Cards)
      {
        if (cardView.Overlaps(position))
        {
          return cardView;
        }
      }
      return null;
    }

    public void SortCards(Comparison<CardView> sorter)
    {
      // Pages are not rebuilt here; call BuildPages for a new order to show.
      Cards.Sort(sorter);
    }

    public void BuildPages()
    {
      // Pages are rebuilt from scratch, and cards fill the last page until it is Full. With no
      // cards, no pages exist.
      Pages.Clear();

      // Distribute Cards amongst pages for drawing
      foreach (CardView cardView in Cards)
      {
        CardPageLayout openPage = GetOpenPage();
        openPage.AddCard(cardView);
      }

      foreach (CardPageLayout cardPage in Pages)
      {
        cardPage.LayoutPage();
      }

      // Dispatched after layout, so the mediator can clamp its index against the new page count.
      PagesRebuiltSignal.Dispatch();
    }

    public void SetActivePage(int index)
    {
      HidePages();

      if (GetPageCount() < 1)
      {
        // With no pages, both arrows are hidden and nothing is shown.
        SetPageArrows(false, false);
        return;
      }

      // Clamping only changes which page is shown; the caller's index is left as it was.
      if (index >= GetPageCount())
      {
        index = GetPageCount() - 1;
      }

      if (index < 0)
      {
        index = 0;
      }

      Pages[index].SetVisible(true);
      Pages[index].LayoutPage();

      bool canPageLeft = index > 0;
      bool canPageRight = index < GetPageCount() - 1;
      SetPageArrows(canPageLeft, canPageRight);
    }

    private void HidePages()
    {
      foreach (CardPageLayout cardPageLayout in Pages)
      {
        cardPageLayout.SetVisible(false);
      }
    }

    private void SetPageArrows(bool canPageLeft, bool canPageRight)
    {
      LeftArrow.SetActive(canPageLeft);
      RightArrow.SetActive(canPageRight);
    }

    private CardPageLayout GetOpenPage ()
    {
      int pageCount = Pages.Count;
      int lastPageIndex = pageCount - 1;

      // first page is also always open
      if (lastPageIndex < 0 || Pages[lastPageIndex].Full)
      {
        return AddPage();
      }

      return Pages[lastPageIndex];
    }

    private CardPageLayout AddPage()
    {
      CardPageLayout page = new CardPageLayout
      {
        AutoScale = AutoScalePageElements,
        PreserveAspect = PreserveAspectRatio,
        Rows = PageRows,
        Columns = PageColumns,
        PageBounds = PageBounds,
        HidePoint = OffscreenPageAttachPoint,
        Padding = ElementPadding
      };
      // Extents are computed before the page gets any cards.
      page.CalcExtents();
      Pages.Add(page);
      return page;
    }

    public void Reset ()
    {
      // The rebuild dispatches PagesRebuiltSignal first, so the mediator hears of both events, in
      // that order.
      BuildPages();
      ResetSignal.Dispatch();
    }

    public void PageTo (CardView cardView)
    {
      for (int index = 0; index < Pages.Count; index++)
      {
        CardPageLayout page = Pages[index];

        // If no page holds the card, nothing is dispatched and the page stays put.
        if (page.HasCard(cardView))
        {
          PageToSignal.Dispatch(index);
          break;
        }
      }
    }
  }
}
