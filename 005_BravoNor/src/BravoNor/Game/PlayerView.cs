using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// A player's place on the board: its hero, shown by the hero intro, and its life.
	/// </summary>
	public class PlayerView : MonoBehaviour
	{
		public GameObject Hero;
		public GameObject Life;

		public GameObject GetLifeView()
		{
			return Life;
		}

		public void ShowHero()
		{
			Hero.SetActive(true);
		}
	}
}
