/*
 * Keeps the current page index for a CardBookView and answers the view's paging signals by
 * updating that index and calling SetActivePage. Left and right each move the stored index by one
 * step. The view clamps any index when showing a page and hides the arrow that would step past
 * either end.
 */
using System;
using BravoNor.Game;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
  public class CardBookViewMediator : Mediator
  {
    [Inject] public CardBookView View { private get; set; }

    int ActivePageIndex;
    
    public override void OnRegister()
    {
      View.PageLeftSignal.AddListener(OnPageLeft);
      View.PageRightSignal.AddListener(OnPageRight);
      View.PagesRebuiltSignal.AddListener(OnPagesRebuilt);
      View.ResetSignal.AddListener(OnReset);
      View.PageToSignal.AddListener(OnPageTo);
    }

    public override void OnRemove()
    {
      View.PageLeftSignal.RemoveListener(OnPageLeft);
      View.PageRightSignal.RemoveListener(OnPageRight);
      View.PagesRebuiltSignal.RemoveListener(OnPagesRebuilt);
      View.ResetSignal.RemoveListener(OnReset);
      View.PageToSignal.RemoveListener(OnPageTo);
    }

    void OnPagesRebuilt()
    {
      // Example: with 3 pages and index 5, Math.Min(2, 5) gives 2. With 0 pages the result is -1,
      // which SetActivePage treats as empty, hiding both arrows.
      ActivePageIndex = Math.Min(View.GetPageCount() - 1, ActivePageIndex);
      View.SetActivePage(ActivePageIndex);
    }

    void OnPageRight()
    {
      ActivePageIndex++;
      View.SetActivePage(ActivePageIndex);
    }

    void OnPageLeft()
    {
      ActivePageIndex--;
      View.SetActivePage(ActivePageIndex);
    }

    void OnPageTo(int index)
    {
      // The index comes from CardBookView.PageTo and is the position of the page holding the
      // requested card.
      ActivePageIndex = index;
      View.SetActivePage(index);
    }

    void OnReset()
    {
      // Only lowers an index that is too high, the same clamp OnPagesRebuilt applies with
      // Math.Min.
      if (View.GetPageCount() <= ActivePageIndex)
      {
        ActivePageIndex = View.GetPageCount() - 1;
      }

      View.SetActivePage(ActivePageIndex);
    }
  }
}
