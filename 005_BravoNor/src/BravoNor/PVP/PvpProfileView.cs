using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine.UI;

namespace BravoNor.PVP
{
	/// <summary>
	/// The player's PvP rank: the rank's frame with its number, and a star with the stars won.
	/// </summary>
	public class PvpProfileView : View
	{
		public Image RankFrame;
		public TextMeshProUGUI RankText;
		public Image Star;
		public TextMeshProUGUI StarsText;

		public void SetData(PvpRankProfileData data)
		{
			RankFrame.sprite = data.FrameForRankSprite;
			RankText.text = data.CurrentRank.ToString();
			Star.sprite = data.StarForRankSprite;
			StarsText.text = data.CurrentStars.ToString();
		}
	}
}
