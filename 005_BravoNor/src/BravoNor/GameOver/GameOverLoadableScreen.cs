using BravoNor.Common;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.GameOver
{
	/// <summary>
	/// The screen that shows a game's end: its prefab with the winner's hero (the local player's
	/// when the game was won, else the opponent's) put in its "Winner" place.
	/// </summary>
	public class GameOverLoadableScreen : PrefabListLoadableScreen
	{
		private const string HEROES_PATH = "Prefabs/Heroes/";

		public GameConfigUtils GameConfigUtils;
		public ResourceLoader ResourceLoader;
		public bool GameWon;

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			Transform winnerPlace = instantiatedObject.transform.Find("Winner");
			string heroAssetId = GameWon ? GameConfigUtils.GetLocalPlayerHeroAssetId() : GameConfigUtils.GetOpponentHeroAssetId();
			if (winnerPlace == null || string.IsNullOrEmpty(heroAssetId))
			{
				return;
			}
			GameObject hero = Object.Instantiate(ResourceLoader.LoadResource<GameObject>(HEROES_PATH + heroAssetId));
			hero.name = heroAssetId;
			hero.transform.SetParent(winnerPlace, false);
		}
	}
}
