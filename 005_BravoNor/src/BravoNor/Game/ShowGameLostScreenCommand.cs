/*
 * Shows the loss overlay for the faction the player played as. Execute uses the plain prefab-list
 * screen during the FTUE progression. Otherwise it uses the game-over screen, configured with its
 * helpers and GameWon set to false. It then adds the faction's prefab path, attaches a fresh
 * visibility signal that plays the lose stinger, and overlays the screen asynchronously.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.GameOver;
using BravoNor.Progression;
using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class ShowGameLostScreenCommand : HeroesCommand
	{
		/// <summary>
		/// Playing as Plants selects PLANTS_PREFAB, whose path is the zombies-win screen; playing
		/// as Zombies selects ZOMBIES_PREFAB, the plants-win screen.
		/// </summary>
		public const string ZOMBIES_PREFAB = "Prefabs/UI/PlantsZombiesWinLose/GameOverUI_Plant_plantswin";
		public const string PLANTS_PREFAB = "Prefabs/UI/PlantsZombiesWinLose/GameOverUI_Zombie_zombieswin";

		[Inject]
		public FactionType PlayedAs
		{
			private get;
			set;
		}

		[Inject]
		public GenericSoundSignal SoundEventSignal
		{
			private get;
			set;
		}

		[Inject]
		public ScreenLoader ScreenLoader
		{
			private get;
			set;
		}
		
		[Inject]
		public ProgressionUtility ProgressionUtility
		{
			private get;
			set;
		}

		[Inject]
		public GameConfigUtils GameConfigUtils
		{
			private get;
			set;
		}

		[Inject]
		public ResourceLoader ResourceLoader
		{
			private get;
			set;
		}

		[Inject]
		public PrefabListLoadableScreen Screen
		{
			private get;
			set;
		}
		
		[Inject]
		public GameOverLoadableScreen GameOverScreen
		{
			private get;
			set;
		}

		public override void Execute()
		{
			PrefabListLoadableScreen screen;
			if (ProgressionUtility.InFtueProgression())
			{
				screen = Screen;
			}
			else
			{
				GameOverScreen.GameConfigUtils = GameConfigUtils;
				GameOverScreen.ResourceLoader = ResourceLoader;
				GameOverScreen.GameWon = false;
				screen = GameOverScreen;
			}
			
			// The path is appended to PrefabPaths; the list is not cleared first.
			screen.PrefabPaths.Add(BuildPrefabPathString());
			// A new signal replaces any earlier one, so only the stinger listener is attached when
			// the screen becomes visible.
			screen.OnVisibleSignal = new Signal();
			screen.OnVisibleSignal.AddListener(PlaySoundEvent);
			screen.Name = "PVEYouLost";

			ScreenLoader.OverlayScreenAsync(screen);
		}

		private void PlaySoundEvent()
		{
			// Any faction other than Plants gets the zombies lose stinger.
			var soundEvent = PlayedAs == FactionType.Plants ? "Play_LoseStinger_Plants__" : "Play_LoseStinger_Zombies__";
			SoundEventSignal.Dispatch(GenericSoundData.GetInstance(soundEvent));
		}

		private string BuildPrefabPathString()
		{
			return PlayedAs == FactionType.Plants ? PLANTS_PREFAB : ZOMBIES_PREFAB;
		}
	}
}
