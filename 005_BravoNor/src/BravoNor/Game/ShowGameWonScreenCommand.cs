/*
 * Shows the win overlay for the faction the player played as. Execute uses the plain prefab-list
 * screen during the FTUE progression. Otherwise it uses the game-over screen, configured with its
 * helpers and GameWon set to true. It then adds the faction's prefab path, attaches a fresh
 * visibility signal that plays the win stinger, and overlays the screen asynchronously.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.GameOver;
using BravoNor.Progression;
using BravoNor.Engine;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	public class ShowGameWonScreenCommand : HeroesCommand
	{
		/// <summary>
		/// The zombies path ends in a space and "1", and it must match the resource name exactly
		/// for the prefab to load.
		/// </summary>
		public const string ZOMBIES_PREFAB = "Prefabs/UI/PlantsZombiesWinLose/GameOverUI_Zombie_youwin 1";
		public const string PLANTS_PREFAB = "Prefabs/UI/PlantsZombiesWinLose/GameOverUI_Plant_youwin";

		[Inject]
		public ScreenLoader ScreenLoader
		{
			private get;
			set;
		}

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
				GameOverScreen.GameWon = true;
				screen = GameOverScreen;
			}
			
			// The path is appended to PrefabPaths, so anything already in the list stays there.
			screen.PrefabPaths.Add(BuildPrefabPathString());
			// Assigning a new signal replaces any earlier one before the stinger listener is
			// added.
			screen.OnVisibleSignal = new Signal();
			screen.OnVisibleSignal.AddListener(PlaySoundEvent);
			screen.Name = "PVEYouWon";

			ScreenLoader.OverlayScreenAsync(screen);
		}

		private void PlaySoundEvent()
		{
			// Any faction other than Plants gets the zombies win stinger.
			var soundEvent = PlayedAs == FactionType.Plants ? "Play_WinStinger_Plants__" : "Play_WinStinger_Zombies__";
			SoundEventSignal.Dispatch(GenericSoundData.GetInstance(soundEvent));
		}

		private string BuildPrefabPathString()
		{
			return PlayedAs == FactionType.Plants ? PLANTS_PREFAB : ZOMBIES_PREFAB;
		}
	}
}
