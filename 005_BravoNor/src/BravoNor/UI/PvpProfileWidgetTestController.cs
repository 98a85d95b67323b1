/*
 * Shows a PvP profile widget for one rank at a time using matching border and star sprites set in
 * the inspector. Awake shows rank 0, and each call to CycleRank moves to the next rank.
 */
using System.Collections.Generic;
using BravoNor.PVP;
using UnityEngine;

namespace BravoNor.UI
{
  public class PvpProfileWidgetTestController : MonoBehaviour
  {
    public PvpProfileView PvpProfileView;
    public List<Sprite> BorderSprites;
    public List<Sprite> StarSprites;

    private int CurrentRank;

    public void Awake()
    {
      CurrentRank = 0;
      SetRank(CurrentRank);
    }

    public void CycleRank()
    {
      CurrentRank++;
      // Wraps back to 0 when either sprite list runs out, so the rank stays a valid index into
      // both lists; with 5 borders and 3 stars the ranks go 0, 1, 2, 0.
      if (CurrentRank >= BorderSprites.Count || CurrentRank >= StarSprites.Count)
      {
        CurrentRank = 0;
      }
      SetRank(CurrentRank);
    }

    private void SetRank(int rank)
    {
      var testData = new PvpRankProfileData
      {
        CurrentRank = rank + 1,  // +1 to avoid rank "zero" sprites
        CurrentStars = rank + 1, // +1 to avoid rank "zero" sprites
        FrameForRankSprite = BorderSprites[rank],
        StarForRankSprite = StarSprites[rank]
      };

      PvpProfileView.SetData(testData);
    }
  }
}
