/*
 * Collects per-match gameplay metrics into the shared CopernicusGameplayEventDataHolder and sends
 * them as one payload when the match ends. StartTracking subscribes the handlers, resets the
 * holder, fills in the starting values and stores the PvP match id locally. While the match runs,
 * the handlers count hero power uses, blocks and duplicate plays, record decks, turns and Elo, and
 * set the end-of-game state. HandleGameEnded adds up play time, gems, network and battery data,
 * then calls EndTracking, which unsubscribes, dispatches a PvP or PvE payload and clears the
 * holder. A ranked PvP win that ends before the game state is COMPLETED is held back until
 * RecordRankedPvpStarsEarnedSignal fires.
 */
using System;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Records;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using BravoNor.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{

	/// <summary>
	/// Per-match values live in the injected holder; the class itself keeps only UniqueGameId and
	/// MostRecentEndOfGameState.
	/// </summary>
	public class CopernicusGameplayTracker
	{
		
		public CopernicusGameplayTracker()
		{
		}

		/// <summary>
		/// Each [Inject] property has a public setter for the StrangeIoC injector and a private
		/// getter, and all of them must be set before StartTracking, which reads several at once.
		/// </summary>
		[Inject]
		public SendCopernicusGameplayEventSignal SendCopernicusGameplayEventSignal { private get; set; }

		[Inject]
		public GameWonSignal GameWonSignal { private get; set; }

		[Inject]
		public GameLostSignal GameLostSignal { private get; set; }

		[Inject]
		public PlayerConceededSignal PlayerConcedeSignal { private get; set; }

		[Inject]
		public OpponentConcededSignal OpponentConcedeSignal { private get; set; }

		[Inject]
		public GameFailedSignal GameFailedSignal { private get; set; }

		[Inject]
		public GameEndedSignal GameEndedSignal { private get; set; }

		[Inject]
		public RecordBlockForMetricsSignal RecordBlockForMetricsSignal { private get; set; }

		[Inject]
		public RecordCardPlayedForMetricsSignal RecordCardPlayedForMetricsSignal { private get; set; }

		[Inject]
		public RecordTurnCountForMetricsSignal RecordTurnCountForMetricsSignal { private get; set; }

		[Inject]
		public RecordDecksForMetricsSignal RecordDecksForMetricsSignal { private get; set; }

		[Inject]
		public RecordPveEloUpdateSignal RecordPveEloUpdateSignal { private get; set; }

		[Inject]
		public AppPauseStatusChangedSignal AppPauseStatusChangedSignal { private get; set; }

		[Inject]
		public AppQuitSignal AppQuitSignal { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		[Inject]
		public GameModel GameModel { private get; set; }

		[Inject]
		public PvpModel PvpModel { private get; set; }

		[Inject]
		public CardTypeUtils CardTypeUtils { private get; set; }

		[Inject]
		public EntityUtils EntityUtils { private get; set; }

		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		[Inject]
		public IReachabilityDetector NetworkReachabilityDetector { private get; set; }

		/// <summary>
		/// SnapshotTime marks the start of a running stretch, and GetElapsedTime is added into
		/// GameTimeSeconds at pause and at game end, so time spent paused is left out.
		/// </summary>
		[Inject]
		public Stopwatch Stopwatch { private get; set; }

		[Inject]
		public RecordRankedPvpStarsEarnedSignal RecordRankedPvpStarsEarnedSignal { private get; set; }

		[Inject]
		public MatchType MatchType { private get; set; }

		[Inject]
		public UserService UserService { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		[Inject]
		public DuplicatePlayReceivedSignal DuplicatePlayReceivedSignal { private get; set; }

		[Inject]
		public LocalDataProvider LocalDataProvider { private get; set; }

		[Inject]
		public IBatteryLevelMonitor BatteryLevelMonitor { private get; set; }

		[Inject]
		public CopernicusGameplayEventDataHolder CopernicusGameplayEventDataHolder { private get; set; }

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public AssetBundleInfoProvider AssetBundleInfoProvider { private get; set; }

		[Inject]
		public CopernicusClient CopernicusClient { private get; set; }

		/// <summary>
		/// A fresh Guid.NewGuid value is taken on every StartTracking, through
		/// GatherInitialGamestate; this class only exposes it and does not write it into the
		/// holder.
		/// </summary>
		public Guid UniqueGameId {
			get;
			private set;
		}

		/// <summary>
		/// Starts as null and takes the holder's value, even null, in each HandleGameEnded before
		/// EndTracking calls ClearAllTrackingData, so the last outcome stays readable after
		/// tracking stops.
		/// </summary>
		public CopernicusGameplayEndOfGameState? MostRecentEndOfGameState { get; private set; }

		/// <summary>
		/// Order matters here: GatherInitialGamestate sets PvpMatchId, and only then is that id
		/// persisted; persisting first would store whatever value the holder held before the
		/// gather.
		/// </summary>
		public void StartTracking()
		{
			ListenToSignals();
			GatherInitialGamestate();
			PersistPvpMatchId(CopernicusGameplayEventDataHolder.PvpGameplayEventData.PvpMatchId);
		}

		/// <summary>
		/// Runs either from HandleGameEnded or, for a held-back ranked PvP win, from
		/// HandleRankedPvpRewardRecorded. Listeners are removed first so no late signal changes the
		/// data while the payload is being built.
		/// </summary>
		public void EndTracking()
		{
			const bool shouldBePvPMatch = true;

			StopListeningToSignals();

			IGameplayTrackerPayload payload;
			// IsPvPMatch was set from MatchType.IsPvp at the start; any value other than true
			// selects the PvE payload.
			if (CopernicusGameplayEventDataHolder.CommonGameplayEventData.IsPvPMatch == shouldBePvPMatch)
			{
				payload = new PvpGameplayTrackerPayload(
					CopernicusGameplayEventDataHolder.PvpGameplayEventData,
					CopernicusGameplayEventDataHolder.CommonGameplayEventData,
					HeroDataService,
					AssetBundleInfoProvider,
					CopernicusClient);
			}
			else
			{
				payload = new PveGameplayTrackerPayload(
					CopernicusGameplayEventDataHolder.PveGameplayEventData,
					CopernicusGameplayEventDataHolder.CommonGameplayEventData,
					HeroDataService,
					AssetBundleInfoProvider,
					CopernicusClient);
			}

			// The payload is sent before the match id is blanked and the holder is cleared, so it
			// is built from the filled data.
			SendCopernicusGameplayEventSignal.Dispatch(payload);

			// Only takes effect in PvP matches, so the stored LastKnownPvpMatchId no longer names
			// the finished match.
			PersistPvpMatchId(string.Empty);
			CopernicusGameplayEventDataHolder.ClearAllTrackingData();
		}

		/// <summary>
		/// Does nothing outside PvP; in PvP it sets LastKnownPvpMatchId and persists local data at
		/// once, both when tracking starts and when it ends.
		/// </summary>
		private void PersistPvpMatchId(string matchId)
		{
			if (MatchType.IsPvp())
			{
				LocalDataProvider.GetLocalData().LastKnownPvpMatchId = matchId;
				LocalDataProvider.PersistLocalData();
			}
		}

		private Guid GenerateUniqueGameId()
		{
			return Guid.NewGuid();
		}

		/// <summary>
		/// Resets the holder, then fills the starting values for all three data groups and takes
		/// the first time snapshot last.
		/// </summary>
		private void GatherInitialGamestate()
		{
			CopernicusGameplayEventDataHolder.ClearAllTrackingData();

			UniqueGameId = GenerateUniqueGameId();

			// PvE
			CopernicusGameplayEventDataHolder.PveGameplayEventData.NodeId = GameConfig.ProgressionNode.NodeId;
			CopernicusGameplayEventDataHolder.PveGameplayEventData.NodeIndex = GameConfig.ProgressionNode.NodeIndex;
			CopernicusGameplayEventDataHolder.PveGameplayEventData.ProgressionId = GameConfig.ProgressionNode.ProgressionName;
			// Counters start at 0 rather than null because the block, hero power and duplicate
			// play handlers only increment a counter that already has a value.
			CopernicusGameplayEventDataHolder.PveGameplayEventData.TimesBlocked = 0;

			// Common
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.HeroUsed = GameConfig.PlayerSelectionData.HeroId;
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.TimesHeroPowerUsed = 0;
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.GameTimeSeconds = 0;
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.IsPvPMatch = MatchType.IsPvp();

			// Pvp
			CopernicusGameplayEventDataHolder.PvpGameplayEventData.PvpMatchId = MatchType.IsPvp() ? PvpModel.MatchmakingTicket : null;
			// Outside PvP the match id is null and the mode is PvpMode.PVE; the PvP payload is
			// never chosen then, since IsPvPMatch is false.
			CopernicusGameplayEventDataHolder.PvpGameplayEventData.PvpGameMode = MatchType.IsPvp() ? PvpModel.Mode : PvpMode.PVE;
			CopernicusGameplayEventDataHolder.PvpGameplayEventData.NumDuplicatePlays = 0;

			// Battery drain is only reported when the device is not charging at the start; in that
			// case the starting level is saved, to be paired with the level taken in
			// HandleGameEnded.
			if (BatteryLevelMonitor.IsCharging)
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.ReportBatteryLevelChange = false;
			}
			else
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.ReportBatteryLevelChange = true;
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.BatteryLevelAtStart = BatteryLevelMonitor.CurrentBatteryLevel;
			}

			// Time starts snapshotting here, at point of game ready not construction, so that incoming networked commands debounce.
			Stopwatch.SnapshotTime();
		}

		/// <summary>
		/// Each AddListener here must be matched by a RemoveListener in StopListeningToSignals, or
		/// a handler stays attached after EndTracking and keeps writing into the holder.
		/// </summary>
		private void ListenToSignals()
		{
			Logger.LogDebug("METRICS", "Listening to CopernicusGameplayTracker signals.");

			GameWonSignal.AddListener(HandleGameWon);
			GameLostSignal.AddListener(HandleGameLost);
			PlayerConcedeSignal.AddListener(HandleGameConceded);
			OpponentConcedeSignal.AddListener(HandleOpponentConceded);
			GameFailedSignal.AddListener(HandleGameFailed);
			GameEndedSignal.AddListener(HandleGameEnded);
			RecordBlockForMetricsSignal.AddListener(HandleBlock);
			RecordCardPlayedForMetricsSignal.AddListener(HandleCardPlayed);
			AppPauseStatusChangedSignal.AddListener(HandlePaused);
			AppQuitSignal.AddListener(HandleQuit);
			RecordTurnCountForMetricsSignal.AddListener(HandleTurnCountUpdated);
			RecordDecksForMetricsSignal.AddListener(HandleDecksReported);
			RecordPveEloUpdateSignal.AddListener(HandleEloUpdated);
			RecordRankedPvpStarsEarnedSignal.AddListener(HandleRankedPvpRewardRecorded);
			DuplicatePlayReceivedSignal.AddListener(HandleDuplicatePlayReceived);
		}

		private void StopListeningToSignals()
		{
			Logger.LogDebug("METRICS", "Stopping listening to CopernicusGameplayTracker signals.");

			GameWonSignal.RemoveListener(HandleGameWon);
			GameLostSignal.RemoveListener(HandleGameLost);
			PlayerConcedeSignal.RemoveListener(HandleGameConceded);
			OpponentConcedeSignal.RemoveListener(HandleOpponentConceded);
			GameFailedSignal.RemoveListener(HandleGameFailed);
			GameEndedSignal.RemoveListener(HandleGameEnded);
			RecordBlockForMetricsSignal.RemoveListener(HandleBlock);
			RecordCardPlayedForMetricsSignal.RemoveListener(HandleCardPlayed);
			AppPauseStatusChangedSignal.RemoveListener(HandlePaused);
			AppQuitSignal.RemoveListener(HandleQuit);
			RecordTurnCountForMetricsSignal.RemoveListener(HandleTurnCountUpdated);
			RecordDecksForMetricsSignal.RemoveListener(HandleDecksReported);
			RecordPveEloUpdateSignal.RemoveListener(HandleEloUpdated);
			RecordRankedPvpStarsEarnedSignal.RemoveListener(HandleRankedPvpRewardRecorded);
			DuplicatePlayReceivedSignal.RemoveListener(HandleDuplicatePlayReceived);
		}

		/// <summary>
		/// Counts only super power cards owned by the local player; for example a
		/// TimesHeroPowerUsed of 2 becomes 3, while a null count stays null.
		/// </summary>
		private void HandleCardPlayed(int cardId)
		{
			int ownerId = EntityUtils.GetOwnerId(cardId);
			if (!GameModel.IsLocalPlayer(ownerId))
			{
				return;
			}

			if (!CardTypeUtils.IsSuperPower(cardId))
			{
				return;
			}

			int? timesHeroPowerUsed = CopernicusGameplayEventDataHolder.CommonGameplayEventData.TimesHeroPowerUsed;
			if (timesHeroPowerUsed.HasValue)
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.TimesHeroPowerUsed = timesHeroPowerUsed.Value + 1;
			}
		}

		/// <summary>
		/// A block counts when the local player is its target, and the count goes into the PvE data
		/// whatever the match kind.
		/// </summary>
		private void HandleBlock(BlockRecord blockRecord)
		{
			if (!GameModel.IsLocalPlayer(blockRecord.TargetId))
			{
				return;
			}

			int? timesBlocked = CopernicusGameplayEventDataHolder.PveGameplayEventData.TimesBlocked;
			if (timesBlocked.HasValue)
			{
				CopernicusGameplayEventDataHolder.PveGameplayEventData.TimesBlocked = timesBlocked.Value + 1;
			}
		}

		/// <summary>
		/// true adds the time since the last snapshot to GameTimeSeconds, and false takes a new
		/// snapshot on resume. For example, 120 seconds before the pause, then 60 between resume
		/// and game end, gives 180, with the paused time left out.
		/// </summary>
		private void HandlePaused(bool pauseState)
		{
			if (pauseState)
			{
				//Once we go into pause state save off the elapsed time running the game up to this point
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.GameTimeSeconds += Stopwatch.GetElapsedTime();
			}
			else
			{
				//Once we exit pause state we should resnapshot time again once the game is running.
				Stopwatch.SnapshotTime();
			}
		}

		/// <summary>
		/// Only records the outcome; the totals are gathered when GameEndedSignal reaches
		/// HandleGameEnded.
		/// </summary>
		private void HandleGameWon(MatchResult result)
		{
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.Won;
		}

		private void HandleGameLost(MatchResult result)
		{
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.Lost;
		}

		/// <summary>
		/// A PvP concession while the local player is DISCONNECTED is recorded as PlayerInactivity;
		/// any other concession is recorded as PlayerConceded.
		/// </summary>
		private void HandleGameConceded(MatchResult result)
		{
			if (IsInactivePvpPlayer())
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.PlayerInactivity;
			}
			else
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.PlayerConceded;
			}
		}

		private bool IsInactivePvpPlayer()
		{
			return MatchType.IsPvp() && PvpModel.PlayerConnectivity == Connectivity.DISCONNECTED;
		}

		/// <summary>
		/// Any opponent connectivity other than CONNECTED is recorded as OpponentDisconnected.
		/// </summary>
		private void HandleOpponentConceded(MatchResult result)
		{
			if (PvpModel.OpponentConnectivity == Connectivity.CONNECTED)
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.OpponentConceded;
			}
			else
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.OpponentDisconnected;
			}
		}

		/// <summary>
		/// FULL_DISCONNECTED and NETWORK_ERROR count as network errors, and any other code counts
		/// as a server error; unlike a win or loss, a failure finalizes at once through
		/// HandleGameEnded.
		/// </summary>
		private void HandleGameFailed(GameErrorCode errorCode)
		{
			if (errorCode == GameErrorCode.FULL_DISCONNECTED || errorCode == GameErrorCode.NETWORK_ERROR)
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.NetworkError;
			}
			else
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.ServerError;
			}

			HandleGameEnded();
		}

		/// <summary>
		/// Quitting the app also finalizes at once, rather than waiting for GameEndedSignal.
		/// </summary>
		private void HandleQuit()
		{
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState = CopernicusGameplayEndOfGameState.QuitApp;
			HandleGameEnded();
		}

		/// <summary>
		/// Gathers end-of-match values into the holder, then either ends tracking or waits for the
		/// ranked reward signal. It is reached from GameEndedSignal, HandleGameFailed and
		/// HandleQuit.
		/// </summary>
		private void HandleGameEnded()
		{
			MostRecentEndOfGameState = CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState;

			//Add the elapsed time from the current game iteration to the total time.
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.GameTimeSeconds += Stopwatch.GetElapsedTime();

			CopernicusGameplayEventDataHolder.PveGameplayEventData.CurrentGemBalance = PlayerInventoryHolder.GetLocalPlayerInventory().GetTotalGems();
			CopernicusGameplayEventDataHolder.PveGameplayEventData.GemsEarned = PlayerInventoryHolder.GetLocalPlayerInventory().GemsEarned;
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.IsNetworkUp = NetworkReachabilityDetector.IsOnline;
			CopernicusGameplayEventDataHolder.PvpGameplayEventData.LifetimePvpGames = (int) UserService.GetTagValue(UserTag.NUM_PVP_COMPLETES);

			if (BatteryLevelMonitor.IsCharging)
			{
				// Don't submit battery level change data during pause events, just in case the player plugged in their device during the pause.
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.ReportBatteryLevelChange = false;
			}

			// Charging at the start or at the end turns reporting off, so the end level is only
			// stored when the device was unplugged at both points.
			if (CopernicusGameplayEventDataHolder.CommonGameplayEventData.ReportBatteryLevelChange)
			{
				CopernicusGameplayEventDataHolder.CommonGameplayEventData.BatteryLevelAtEnd = BatteryLevelMonitor.CurrentBatteryLevel;
			}

			// A held-back match keeps its listeners attached, because StopListeningToSignals only
			// runs inside EndTracking; HandleRankedPvpRewardRecorded then finishes it.
			if (!IsPendingRankedPvpReporting())
			{
				EndTracking();
			}
		}

		/// <summary>
		/// True only for a ranked PvP match ending in a win state while GameModel.GameState is not
		/// yet COMPLETED. For example, ranked and Won with the game still running defers sending,
		/// while casual and Won, or ranked and Lost, ends tracking at once.
		/// </summary>
		private bool IsPendingRankedPvpReporting()
		{
			bool isRankedPvpMode = MatchType.IsPvp() && PvpModel.Mode == PvpMode.RANKED;
			bool isWinningState = IsWinningState() && (GameState.COMPLETED != GameModel.GameState);

			return isRankedPvpMode && isWinningState;
		}

		/// <summary>
		/// Won, OpponentConceded and OpponentDisconnected count as wins; every other state,
		/// including no state set, does not.
		/// </summary>
		private bool IsWinningState()
		{
			bool isWinningState;

			if (CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState == CopernicusGameplayEndOfGameState.Won
			    || CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState == CopernicusGameplayEndOfGameState.OpponentConceded
			    || CopernicusGameplayEventDataHolder.CommonGameplayEventData.EndOfGameState == CopernicusGameplayEndOfGameState.OpponentDisconnected
			)
			{
				isWinningState = true;
			}
			else
			{
				isWinningState = false;
			}

			return isWinningState;
		}

		/// <summary>
		/// Each report overwrites the last, so the holder keeps the most recent turn count.
		/// </summary>
		private void HandleTurnCountUpdated(int turnCount)
		{
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.TurnCount = turnCount;
		}

		/// <summary>
		/// Index 0 is taken as the player's deck and index 1 as the opponent's; an array with fewer
		/// than two entries throws IndexOutOfRangeException.
		/// </summary>
		private void HandleDecksReported(DeckData[] deckDatas, string playerDeckId)
		{
			CopernicusGameplayEventDataHolder.PveGameplayEventData.PlayerDeckId = playerDeckId;
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.PlayerDeckData = deckDatas[0];
			CopernicusGameplayEventDataHolder.CommonGameplayEventData.OpponentDeckData = deckDatas[1];
		}

		/// <summary>
		/// The new Elo is derived rather than passed in; for example, 1200 with a change of -15
		/// stores 1185.
		/// </summary>
		private void HandleEloUpdated(int previousElo, int eloChange)
		{
			CopernicusGameplayEventDataHolder.PveGameplayEventData.PreviousPlayerElo = previousElo;
			CopernicusGameplayEventDataHolder.PveGameplayEventData.NewPlayerElo = previousElo + eloChange;
			CopernicusGameplayEventDataHolder.PveGameplayEventData.PlayerEloChange = eloChange;
		}

		/// <summary>
		/// Ends tracking whenever this signal fires while listeners are attached, which completes a
		/// ranked PvP win held back by HandleGameEnded.
		/// </summary>
		private void HandleRankedPvpRewardRecorded()
		{
			EndTracking();
		}

		/// <summary>
		/// Counts duplicate plays only once the counter has a value, which GatherInitialGamestate
		/// sets to 0.
		/// </summary>
		private void HandleDuplicatePlayReceived()
		{
			int? numDuplicatePlays = CopernicusGameplayEventDataHolder.PvpGameplayEventData.NumDuplicatePlays;
			if (numDuplicatePlays.HasValue)
			{
				CopernicusGameplayEventDataHolder.PvpGameplayEventData.NumDuplicatePlays = numDuplicatePlays.Value + 1;
			}
		}
	}
}
