/*
 * Runs test-automation cheat commands inside the running game and reports each outcome through the
 * AutomationServerController. StartCheat switches on the command, pulls services, configs and
 * signals from the injection binder, applies the change, and then calls controller.HandleRequest
 * with Pass or Fail. Win, lose and debug-info commands instead use the game scene's own context,
 * which AutomationGameObjectUtils finds. HandleRequest builds the JSON dictionary for a result and
 * picks a response shape by command. Stop-screenshots is the one command whose Pass StartCheat
 * does not always send itself.
 */
using BravoNor;
using BravoNor.Game;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Identity;
using BravoNor.Cheats;
using BravoNor.Progression;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using BravoNor.Utilities;
using BravoNor.Quests;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.AutomationServer
{
	/// <summary>
	/// Holds only the binder passed in, so every command reads and changes the same injected
	/// services the app uses.
	/// </summary>
	public class AutomationCheatRequestHandler
	{
		/// <summary>
		/// May be null; StartCheat then answers every request with Fail and runs nothing.
		/// </summary>
		private readonly IInjectionBinder InjectionBinder;

		public AutomationCheatRequestHandler(IInjectionBinder injectionBinder)
		{
			InjectionBinder = injectionBinder;
		}

		/// <summary>
		/// Any exception thrown inside the switch ends in a single Fail response carrying the
		/// exception message, and no Pass is sent. Parse errors on a malformed Parameter take this
		/// path: a non-numeric speed, gem count or card id, or a non-boolean purchase-flow flag.
		/// </summary>
		public void StartCheat(AutomationCheatRequest request, AutomationServerController controller)
		{
			if (InjectionBinder != null)
			{
				try
				{
					switch (request.Command)
					{
						case AutomationCheatCommandType.PerformanceMetrics:
							ShowPerformanceMetricsSignal showPerformanceMetricsSignal = InjectionBinder.GetInstance<ShowPerformanceMetricsSignal>();
							showPerformanceMetricsSignal.Dispatch();
							break;

						case AutomationCheatCommandType.WinGame:
                            // Win and lose go through the game scene's context rather than
                            // InjectionBinder. When no GameRoot is found, nothing is dispatched
                            // but the request still reports Pass.
                            BaseContext winGameBaseContext = AutomationGameObjectUtils.GetBaseContext();
							if (winGameBaseContext != null)
							{
                                GameWonSignal gameWonSignal = winGameBaseContext.injectionBinder.GetInstance<GameWonSignal>();
								gameWonSignal.Dispatch(MatchResult.PlayerWon);
							}
                            break;

						case AutomationCheatCommandType.LoseGame:
                            BaseContext loseGameBaseContext = AutomationGameObjectUtils.GetBaseContext();
							if (loseGameBaseContext != null)
							{
                                GameLostSignal gameLostSignal = loseGameBaseContext.injectionBinder.GetInstance<GameLostSignal>();
								gameLostSignal.Dispatch(MatchResult.PlayerLost);
							}
    						break;

						case AutomationCheatCommandType.ResetProfile:
							// This inner catch only logs, so a failed profile reset still falls
							// through to the Pass response below.
							try
							{								
									ResetPlayerSignal resetPlayerSignal = InjectionBinder.GetInstance<ResetPlayerSignal>();
									resetPlayerSignal.Dispatch();
							}
							catch (Exception resetExc)
							{
								UnityEngine.Debug.Log("Cheat reset profile error " + resetExc.Message);
							}
							break;

						case AutomationCheatCommandType.SpeedUpGame:
							// An empty or null Parameter gives a time scale of 2; "4" gives 4.
							int speed = (String.IsNullOrEmpty(request.Parameter)) ? 2 : Convert.ToInt32(request.Parameter);
							Time.timeScale = speed;
							break;

						case AutomationCheatCommandType.ResetGameSpeed:
							Time.timeScale = 1;
							break;

						case AutomationCheatCommandType.EnableAutoPlay:
							GameConfig gameConfigEnableAutoplay = InjectionBinder.GetInstance<GameConfig>();
							gameConfigEnableAutoplay.CheatPlayAsAI = true;
							break;

						case AutomationCheatCommandType.DisableAutoPlay:
							GameConfig gameConfigDisableAutoplay = InjectionBinder.GetInstance<GameConfig>();
							gameConfigDisableAutoplay.CheatPlayAsAI = false;
							break;

						case AutomationCheatCommandType.EnableAlwaysShowReturnToHqButton:
							CheatsConfig cheatsConfig = InjectionBinder.GetInstance<CheatsConfig>();
							cheatsConfig.AlwaysShowReturnToHqButtonOnYouWonSummary = true;
							break;

						case AutomationCheatCommandType.JumpToNode:
							ProgressionDataService progressionDataService = InjectionBinder.GetInstance<ProgressionDataService>();
							PvEProgressTracker pveProgressTracker = InjectionBinder.GetInstance<PvEProgressTracker>();
							ProgressionUtility progressionUtility = InjectionBinder.GetInstance<ProgressionUtility>();

							if (pveProgressTracker != null && progressionUtility != null)
							{
								// A Parameter of "Name:3" gives progression "Name" and node 3, and
								// "Name" alone leaves the node null, which JumpToNode treats as 0.
								// A null Parameter throws here and is reported as Fail.
								string progressionName = request.Parameter.Contains(":") ? request.Parameter.Split(':')[0] : request.Parameter;
								int? nodeNumber = null;								
								if (request.Parameter.Contains(":"))
								{
									nodeNumber = Convert.ToInt32(request.Parameter.Split(':')[1].Trim());
								}

                                JumpToNode(pveProgressTracker, progressionUtility, progressionName, nodeNumber);
							}
							break;

						case AutomationCheatCommandType.StartContinuousScreenshots:
							GameObject applicationRoot = GameObject.Find("ApplicationRoot");
							// Each start adds another behaviour component to ApplicationRoot. Pass
							// is sent right after this by the common step below, not when
							// capturing ends.
							AutomationCheatContinuousScreenshotBehavior automationCheatContinuousScreenshotBehavior = applicationRoot.AddComponent<AutomationCheatContinuousScreenshotBehavior>();
							automationCheatContinuousScreenshotBehavior.StartContinuousScreenshots(request, controller);
							break;

						case AutomationCheatCommandType.StopContinuousScreenshots:
							// When capturing was running, clearing the flag is all this method
							// does. It sends no response for this command in that case.
							if (AutomationCheatContinuousScreenshotBehavior.TakeScreenshots)
							{
								AutomationCheatContinuousScreenshotBehavior.TakeScreenshots = false;
							}
							else
							{
								// Already stopped, send a pass
								controller.HandleRequest(request, "Pass");
							}
							break;

						case AutomationCheatCommandType.AddCardToInventory:
							Dictionary<int, int> cardToAdd = new Dictionary<int, int>();
							// "101,102:3" adds cards 101 and 102 with 3 of each. "101" alone adds
							// one copy.
							string cardIdString = request.Parameter.Contains(":") ? request.Parameter.Split(':')[0] : request.Parameter;
							string[] cardIdStrings = cardIdString.Contains(",") ? cardIdString.Split(',') : new string[] { cardIdString };
							int amountToAdd = request.Parameter.Contains(":") ? int.Parse(request.Parameter.Split(':')[1].Trim()) : 1;
							foreach (string idString in cardIdStrings)
							{
								int cardId = Convert.ToInt32(idString);
								// A card id repeated in the list makes Dictionary.Add throw, so
								// the whole request fails before anything is dispatched.
								cardToAdd.Add(cardId, amountToAdd);
							}

							AddCardsToLocalPlayerInventorySignal addCardsSignal = InjectionBinder.GetInstance<AddCardsToLocalPlayerInventorySignal>();
							addCardsSignal.Dispatch(cardToAdd);
							break;

						case AutomationCheatCommandType.AddGems:
							// Without a local inventory nothing is added, yet the request still
							// reports Pass. Gems are added to GemsEarned, not set to the value.
							if (InjectionBinder.GetInstance<PlayerInventoryHolder>().HasLocalPlayerInventory())
							{
								PlayerInventory playerInventory = InjectionBinder.GetInstance<PlayerInventoryHolder>().GetLocalPlayerInventory();
								playerInventory.GemsEarned += int.Parse(request.Parameter.Trim());
							}
							break;

						case AutomationCheatCommandType.AddHeroesToInventory:
							List<string> heroIds = new List<string>();
							// Ids are split on commas and trimmed, so "a, b" yields "a" and "b".
							if (request.Parameter.Contains(","))
							{
								string[] heroIdStrings = request.Parameter.Split(',');

								foreach (string hi in heroIdStrings)
								{
									heroIds.Add(hi.Trim());
								}
							}
							else
							{
								heroIds.Add(request.Parameter.Trim());
							}

							AddHeroesToLocalPlayerInventorySignal addHeroesToLocalPlayerInventorySignal = InjectionBinder.GetInstance<AddHeroesToLocalPlayerInventorySignal>();
							addHeroesToLocalPlayerInventorySignal.Dispatch(heroIds);
							break;

						case AutomationCheatCommandType.UnlockAllHeroes:
							// Reuses the local declared in the AddHeroesToInventory case, since
							// all switch sections share one scope.
							addHeroesToLocalPlayerInventorySignal = InjectionBinder.GetInstance<AddHeroesToLocalPlayerInventorySignal>();
							HeroDataService heroDataService = InjectionBinder.GetInstance<HeroDataService>();
							List<string> allHeroIds = heroDataService.GetAllHeroIds();
							addHeroesToLocalPlayerInventorySignal.Dispatch(allHeroIds);
							break;

						case AutomationCheatCommandType.AllowCashPurchases:
							break;

						case AutomationCheatCommandType.UseCheatsPurchaseFlow:
							CheatsConfig iapCheatsConfig = InjectionBinder.GetInstance<CheatsConfig>();
							// bool.Parse accepts "true" or "false" in any letter case.
							iapCheatsConfig.UseCheatsPurchaseFlow = bool.Parse(request.Parameter);
							break;

						case AutomationCheatCommandType.SkipTutorials:
							// Walks every integer value from TutorialForEnergyPopup up to but not
							// including TutorialForPartyPlay. Each value is fed to a debug quest
							// node whose progression signal is wired to
							// SetQuestLinearProgressionSignal before it executes.
							for (UserTag flag = UserTag.TutorialForEnergyPopup; flag < UserTag.TutorialForPartyPlay; flag++)
							{
								var node = new QuestProgressionDebugEntryNode((int)flag);
								node.SetProgressionSignal.AddListener(InjectionBinder.GetInstance<SetQuestLinearProgressionSignal>().Dispatch);
								node.Execute();
							}

							var userService = InjectionBinder.GetInstance<UserService>();
							userService.Tag(UserTag.IsOnboarded, 1);
							userService.Tag(UserTag.TutorialForFirstSelectionPopup, 1);
							userService.Tag(UserTag.TutorialForInGameDisplaysPopup, 1);
							userService.Tag(UserTag.TutorialForInGameDisplaysModDropdownHelpMessage, 1);
							userService.Tag(UserTag.TutorialForHowToUpgradeCardsPopup, 1);
							userService.Tag(UserTag.TutorialForXpScreen, 1);
							userService.Tag(UserTag.TutorialForWorldMapSwipe, 1);
							userService.Tag(UserTag.TutorialForActionCostsPopup, 1);
							userService.Tag(UserTag.TutorialForRarityPopup, 1);
							userService.Tag(UserTag.TutorialForProgressionMapNavigation, 1);
							userService.Tag(UserTag.TutorialForCollectionCardUnlock, 1);
							userService.Tag(UserTag.TutorialForFirstLevelUpPopup, 1);
							userService.Tag(UserTag.TutorialForLevelUpWithShards, 1);
							userService.Tag(UserTag.TutorialForEvosPopup, 1);
							userService.Tag(UserTag.TutorialCardSelectFirstView, 1);
							userService.Tag(UserTag.TutorialForStaminaLessThanCostPopup, 1);
							userService.Tag(UserTag.TutorialForPlayerElixirPopup, 1);
							userService.Tag(UserTag.TutorialForStaminaRecharging, 1);
							userService.Tag(UserTag.HasInitialized, 1);

							// Save runs once, after all the tag changes above.
							userService.Save();
							break;

						case AutomationCheatCommandType.SetGamesCompletedAsPlants:
							// Parameter is the absolute win count wanted, so it goes through
							// UnsafeSetTagValue rather than Tag.
							UnsafeSetTagValue(InjectionBinder.GetInstance<UserService>(), UserTag.WinCountSinceInstallAsPlant, int.Parse(request.Parameter.Trim()));
							break;

						case AutomationCheatCommandType.SetGamesCompletedAsZombies:
							UnsafeSetTagValue(InjectionBinder.GetInstance<UserService>(), UserTag.WinCountSinceInstallAsZombie, int.Parse(request.Parameter.Trim()));
							break;

						case AutomationCheatCommandType.UnlockZombieHq:
							// Sets a static flag on QuestDebugEntrySetBuilder, and that flag keeps
							// its value after this request.
							QuestDebugEntrySetBuilder.DirtyHackForceUnlockHq = true;
							break;

						default:
							break;
					}

					// StopContinuousScreenshots is excluded because its Pass is sent only in the
					// already-stopped branch above.
					if (request.Command != AutomationCheatCommandType.StopContinuousScreenshots)
					{
						// Send the pass response if it has not already been sent
						controller.HandleRequest(request, "Pass");
					}
				}
				catch (Exception e)
				{
					controller.HandleRequest(request, "Fail", e.Message);
				}
			}
			else
			{
				// Fail is reported with a fixed message when no binder was supplied.
				controller.HandleRequest(request, "Fail", "No Injection InjectionBinder");
			}
		}

		/* Tag() applies a delta! Trying to set a tag to an absolute value using Tag() doesn't work and is a bad idea. This does the math to apply a delta. If multiple quest/progression dependencies or popups respond to the tag changing, they only update themselves after the call does -- so intermediate values will be sent to those elements.  */
		private void UnsafeSetTagValue(UserService userService, UserTag userTag, int value)
		{
			int oldValue = userService.GetTagValue(userTag);
			// With a stored value of 3 and a target of 5, the delta is 2. With a target of 0, it
			// is -3.
			int delta = value - oldValue;
			userService.Tag(userTag, delta);
			userService.Save();
		}

		/// <summary>
		/// Picks the response type by command and fills in Result and ResultMessage. It returns the
		/// dictionary from AutomationObjectParser.ToJsonDictionary, and it is never null.
		/// </summary>
		public IDictionary<string, object> HandleRequest(AutomationCheatRequest request, string result = "Pass", string resultMessage = "")
		{
			IDictionary<string, object> jsonResponse = null;
			if (request.Command == AutomationCheatCommandType.DeviceInfo)
			{
				// Device info is sent as a game-hierarchy response holding one DeviceInfo object,
				// whose children carry the values.
				AutomationGetGameHierarchyResponseContainer responseJson = new AutomationGetGameHierarchyResponseContainer(new AutomationGetGameHierarchyResponse(AutomationRequestType.Cheat));
				responseJson.ResponseMessage.Result = result;
				responseJson.ResponseMessage.ResultMessage = resultMessage;
				responseJson.ResponseMessage.JsonGameObjectList = new List<AutomationJsonGameObject>();
				responseJson.ResponseMessage.JsonGameObjectList.Add(GetDeviceInfo());
				jsonResponse = AutomationObjectParser.ToJsonDictionary(responseJson);
			}
			else if (request.Command == AutomationCheatCommandType.GameDebugInfo)
			{
				AutomationCheatGameDebugInfoResponseContainer responseContainer = new AutomationCheatGameDebugInfoResponseContainer(new AutomationCheatGameDebugInfoResponse());
				responseContainer.ResponseMessage.Result = result;
				responseContainer.ResponseMessage.ResultMessage = resultMessage;
				responseContainer.ResponseMessage.DebugInfo = GetGameDebugInfo();
				jsonResponse = AutomationObjectParser.ToJsonDictionary(responseContainer);
			}
			else if (request.Command == AutomationCheatCommandType.StopContinuousScreenshots)
			{
				// On the stop screenshots response we must return the size/length of the screenshot list
				AutomationScreenshotResponseContainer responseJson = new AutomationScreenshotResponseContainer(new AutomationScreenshotResponse(AutomationRequestType.Cheat));
				responseJson.ResponseMessage.Result = result;
				responseJson.ResponseMessage.ResultMessage = resultMessage;
				// The screenshot field carries only the count as text, for example "12", or null
				// when the list is missing or empty.
				responseJson.ResponseMessage.Screenshot = (AutomationCheatContinuousScreenshotBehavior.Screenshots == null || AutomationCheatContinuousScreenshotBehavior.Screenshots.Count == 0) ? null : AutomationCheatContinuousScreenshotBehavior.Screenshots.Count.ToString();
				jsonResponse = AutomationObjectParser.ToJsonDictionary(responseJson);
			}
			else
			{
				// All other commands get the generic response with only Result and ResultMessage.
				AutomationResponseContainerGeneric responseJson = new AutomationResponseContainerGeneric(new AutomationResponseMessageGeneric(AutomationRequestType.Cheat));
				responseJson.ResponseMessage.Result = result;
				responseJson.ResponseMessage.ResultMessage = resultMessage;
				jsonResponse = AutomationObjectParser.ToJsonDictionary(responseJson);
			}

			return jsonResponse;
		}

		/// <summary>
		/// Returns the game context's EffectAnimationQueue as text, or an empty string when there
		/// is no game context or queue.
		/// </summary>
		private string GetGameDebugInfo()
		{
			string debugInfo = string.Empty;
            BaseContext baseContext = AutomationGameObjectUtils.GetBaseContext();
			if (baseContext != null)
			{
                EffectAnimationQueue effectAnimationQueue = baseContext.injectionBinder.GetInstance<EffectAnimationQueue>();
				if (effectAnimationQueue != null)
				{
					debugInfo = effectAnimationQueue.ToString();
				}
			}

			return debugInfo;
		}

		/// <summary>
		/// Builds one DeviceInfo node whose children are name/value pairs; screen size is written
		/// like "1920X1080".
		/// </summary>
		private AutomationJsonGameObject GetDeviceInfo()
		{
			var deviceInfoJson = new AutomationJsonGameObject("DeviceInfo", string.Empty);
			var deviceInfoJsonChildren = new List<AutomationJsonGameObject>();
			deviceInfoJsonChildren.Add(new AutomationJsonGameObject("ScreenSize", Screen.width + "X" + Screen.height));
			deviceInfoJsonChildren.Add(new AutomationJsonGameObject("ScreenOrientation", Screen.orientation.ToString()));
			deviceInfoJsonChildren.Add(new AutomationJsonGameObject("OperatingSystem", SystemInfo.operatingSystem));
			deviceInfoJsonChildren.Add(new AutomationJsonGameObject("MemorySize", SystemInfo.systemMemorySize.ToString()));
			deviceInfoJsonChildren.Add(new AutomationJsonGameObject("DeviceName", SystemInfo.deviceName));
			deviceInfoJsonChildren.Add(new AutomationJsonGameObject("DeviceModel", SystemInfo.deviceModel));
			deviceInfoJsonChildren.Add(new AutomationJsonGameObject("DeviceType", SystemInfo.deviceType.ToString()));
			BravoNor.Multiplayer.Config.BuildInfoProvider buildInfoProvider = InjectionBinder.GetInstance<BravoNor.Multiplayer.Config.BuildInfoProvider>();
            // When no build info provider is bound, BuildVersion is sent as an empty string.
            string buildVersion = buildInfoProvider != null ? buildInfoProvider.GetBuildVersion() : String.Empty;
			deviceInfoJsonChildren.Add(new AutomationJsonGameObject("BuildVersion", buildVersion));

			deviceInfoJson.Children = deviceInfoJsonChildren;
			return deviceInfoJson;
		}

        /// <summary>
        /// Records a win for every node, in the order GetAllProgressionNodes returns them, until it
        /// reaches the first node of the named progression whose index is at least the target.
        /// Nodes of other progressions listed earlier are also recorded. For "Tower" at 2 with
        /// Tower nodes 0, 1 and 2, wins go to 0 and 1 and the loop stops at 2. When no node
        /// matches, every node is recorded.
        /// </summary>
        private void JumpToNode(PvEProgressTracker progressTracker, ProgressionUtility progressionUtil, string progressionName, int? nodeNum)
        {
            int towerNodesToDefeat = (nodeNum != null) ? (int)nodeNum : 0;
            // A negative target is clamped to 0, so it stops at the progression's first node.
            towerNodesToDefeat = (towerNodesToDefeat < 0) ? 0 : towerNodesToDefeat;
            List<ProgressionNode> nodes = progressionUtil.GetAllProgressionNodes();
            foreach(ProgressionNode node in nodes)
            {
                if (node.ProgressionName.Equals(progressionName) && node.NodeIndex >= towerNodesToDefeat)
                {
                    break;
                }
                else
                {
                    progressTracker.RecordWin(node.ProgressionId, node.NodeIndex);
                }
            }
            // Save runs once, after all RecordWin calls, whether or not a matching node was found.
            progressTracker.Save();
            }
	}

	/// <summary>
	/// Wraps the debug-info response so its fields serialize under ResponseMessage.
	/// </summary>
	public class AutomationCheatGameDebugInfoResponseContainer
	{
		public AutomationCheatGameDebugInfoResponse ResponseMessage;

		public AutomationCheatGameDebugInfoResponseContainer(AutomationCheatGameDebugInfoResponse responseMessage)
		{
			this.ResponseMessage = responseMessage;
		}
	}

	/// <summary>
	/// The ResquestType field is always the text of AutomationRequestType.Cheat, and ResultMessage
	/// starts empty.
	/// </summary>
	public class AutomationCheatGameDebugInfoResponse
	{
		public string ResquestType;
		public string Result;
		public string DebugInfo;
		public string ResultMessage = string.Empty;

		public AutomationCheatGameDebugInfoResponse()
		{
			ResquestType = AutomationRequestType.Cheat.ToString();
		}
	}
}
