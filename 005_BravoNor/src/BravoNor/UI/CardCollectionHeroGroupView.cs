/*
 * Builds a grid of hero icons by cloning a row template and an icon template. Rows are filled in
 * order, Columns icons each. Awake hides both templates so only clones appear. Each call returns
 * the new icon for the caller to set up.
 */
using System.Collections.Generic;
using BravoNor.HeroSelect;
using BravoNor.Utilities;
using TMPro;
using UnityEngine;

namespace BravoNor.UI
{
  public class CardCollectionHeroGroupView : MonoBehaviour
  {
    // hierarchy
    public GameObject RowHolder;
    public GameObject RowTemplate;
    public CardCollectionHeroIconView HeroIconTemplate;

    // locals
    public int Columns = 1;

    // state
    private readonly List<GameObject> AddedRows = new List<GameObject>();
    private readonly List<CardCollectionHeroIconView> AddedHeroIcons = new List<CardCollectionHeroIconView>();

    public void Awake ()
    {
      RowTemplate.SetActive(false);
      HeroIconTemplate.gameObject.SetActive(false);
    }

    public CardCollectionHeroIconView AddNewHeroIconToOpenRow ()
    {
      int heroIconCount = AddedHeroIcons.Count;
      // The count is taken before the new icon is added, and Columns must be at least 1. Example:
      // with Columns 3 and 3 icons, 3/3+1 = 2 rows are needed, so the fourth icon starts row two.
      int reqRowsCount = heroIconCount / Columns + 1;
      while (AddedRows.Count < reqRowsCount)
      {
        AddRow();
      }
      // The new icon always goes into the last row, which the loop above makes sure exists.
      GameObject row = AddedRows[AddedRows.Count - 1];
      CardCollectionHeroIconView heroIcon = CreateNewHeroIcon();

      // Passing false keeps the template's local layout values instead of its world position.
      heroIcon.transform.SetParent(row.transform, false);
      return heroIcon;
    }

    GameObject AddRow ()
    {
      GameObject newRow = GameObject.Instantiate(RowTemplate);
      newRow.transform.SetParent(RowHolder.transform, false);
      newRow.SetActive(true);

      AddedRows.Add(newRow);
      return newRow;
    }

    CardCollectionHeroIconView CreateNewHeroIcon ()
    {
      CardCollectionHeroIconView newHeroIcon = GameObject.Instantiate(HeroIconTemplate);
      newHeroIcon.gameObject.SetActive(true);

      AddedHeroIcons.Add(newHeroIcon);
      return newHeroIcon;
    }
  }
}
