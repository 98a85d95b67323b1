using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.LandingScreen;
using BravoNor.Multiplayer.Networking;
using BravoNor.Progression;
using BravoNor.PVP;
using BravoNor.Quests;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.GameOver
{
	/// <summary>
	/// Leads the player through the screens after a game, step by step: once the won or lost
	/// screen is dismissed, the game-over quest flow (its popups), then the summary screen (PvP's
	/// for a PvP game, else the won or lost summary), whose choice ends the flow: the battle is
	/// torn down (its PvP session's polling ended) and the player goes back to the menu (the
	/// landing screen), or to hero select for a new PvP match, or on to a PvE battle (the same or
	/// the progression's next). Calls out of step (a screen dismissed twice, popups shown outside
	/// the flow) change nothing.
	/// </summary>
	public class GameOverFlowCoordinator
	{
		public const string PVP_SUMMARY_PREFAB = "Prefabs/UI/GameOver/PvpSummaryScreen";
		public const string YOU_WON_SUMMARY_PREFAB = "Prefabs/UI/GameOver/YouWonSummaryScreen";
		public const string YOU_LOST_SUMMARY_PREFAB = "Prefabs/UI/GameOver/YouLostSummaryScreen";

		private enum FlowStep
		{
			None,
			QuestPopups,
			Summary
		}

		[Inject] public ScreenLoader ScreenLoader { private get; set; }
		[Inject] public MatchType MatchType { private get; set; }
		[Inject] public DoGameOverQuestFlowSignal DoGameOverQuestFlowSignal { private get; set; }
		[Inject] public GameEndedSignal GameEndedSignal { private get; set; }
		[Inject] public ShowLandingScreenSignal ShowLandingScreenSignal { private get; set; }
		[Inject] public StartPvpMatchmakingSignal StartPvpMatchmakingSignal { private get; set; }
		[Inject] public ShowGameSignal ShowGameSignal { private get; set; }
		[Inject] public GameConfig GameConfig { private get; set; }
		[Inject] public ProgressionUtility ProgressionUtility { private get; set; }
		[Inject] public ChannelLogger Logger { private get; set; }
		[Inject] public IInjectionBinder InjectionBinder { private get; set; }

		private FlowStep Step;

		/// <summary>
		/// Whether the game whose flow this is was won.
		/// </summary>
		public bool GameWon { get; private set; }

		public void HandleYouWonScreenDismissed()
		{
			HandleGameOverScreenDismissed(true, "PVEYouWon");
		}

		public void HandleYouLostScreenDismissed()
		{
			HandleGameOverScreenDismissed(false, "PVEYouLost");
		}

		private void HandleGameOverScreenDismissed(bool gameWon, string screenName)
		{
			if (Step != FlowStep.None)
			{
				return;
			}
			GameWon = gameWon;
			Step = FlowStep.QuestPopups;
			Logger.LogDebug("GAMEOVER", "Game-over flow: " + screenName + " dismissed, quest flow");
			ScreenLoader.PopScreenByName(screenName);
			DoGameOverQuestFlowSignal.Dispatch();
		}

		public void HandleQuestPopupsDone()
		{
			if (Step != FlowStep.QuestPopups)
			{
				return;
			}
			Step = FlowStep.Summary;
			var screen = new PrefabListLoadableScreen();
			if (MatchType.IsPvp())
			{
				screen.PrefabPaths.Add(PVP_SUMMARY_PREFAB);
				screen.Name = "PvpSummary";
			}
			else
			{
				screen.PrefabPaths.Add(GameWon ? YOU_WON_SUMMARY_PREFAB : YOU_LOST_SUMMARY_PREFAB);
				screen.Name = GameWon ? "YouWonSummary" : "YouLostSummary";
			}
			Logger.LogDebug("GAMEOVER", "Game-over flow: quest popups done, " + screen.Name);
			ScreenLoader.OverlayScreenAsync(screen);
		}

		/// <summary>
		/// No step of this flow opens packs, so a pack opening that finishes has no flow to go on
		/// with.
		/// </summary>
		public void HandlePackOpeningFinished()
		{
		}

		public void FinishGameOverFlow(GameOverFlowFinalAction finalAction)
		{
			if (Step != FlowStep.Summary)
			{
				return;
			}
			Step = FlowStep.None;
			Logger.LogDebug("GAMEOVER", "Game-over flow finished: " + finalAction + "; the battle is torn down");
			GameEndedSignal.Dispatch();
			// The PvP session of the battle (bound anew for each game) polls no more.
			InjectionBinder.GetInstance<PvpMessagePoller>().StopPolling();
			GameObject battle = GameObject.Find("GameRoot");
			if (battle != null)
			{
				Object.Destroy(battle);
			}

			switch (finalAction)
			{
				case GameOverFlowFinalAction.StartNewPvpGame:
					ScreenLoader.PopToScreen("HeroSelect");
					StartPvpMatchmakingSignal.Dispatch();
					break;
				case GameOverFlowFinalAction.NextBattle:
					GameConfig.ProgressionNode = ProgressionUtility.GetNextBattleInCurrentProgression();
					ShowLandingScreenSignal.Dispatch();
					ShowGameSignal.Dispatch();
					break;
				case GameOverFlowFinalAction.PlayAgain:
					ShowLandingScreenSignal.Dispatch();
					ShowGameSignal.Dispatch();
					break;
				default:
					ShowLandingScreenSignal.Dispatch();
					break;
			}
		}
	}
}
