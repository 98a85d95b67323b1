using UnityEngine;

namespace BravoNor.PVP
{
	/// <summary>
	/// What the PvP profile shows of the player's rank: its number, the stars won in it, and the
	/// rank's frame and star art.
	/// </summary>
	public class PvpRankProfileData
	{
		public int CurrentRank;
		public int CurrentStars;
		public Sprite FrameForRankSprite;
		public Sprite StarForRankSprite;
	}
}
