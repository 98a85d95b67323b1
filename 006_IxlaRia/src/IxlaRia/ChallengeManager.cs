using System;
using Carrot;
using NimbleCommands;
using UnityEngine;
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class ChallengeManager
    {
        public static readonly string SuccessLogPrefix = " [Y] ";
        public static readonly string FailLogPrefix = " [N] ";
        
        #region Signals
        [Inject] public ChallengeAutoDeclineSignal ChallengeAutoDeclineSignal { get; set; }
        [Inject] public OnChatMessageReceivedSignal OnChatMessageReceivedSignal { get; set; }
        [Inject] public OnChallengeStatusChangedSignal ChallengeStatusChangedSignal { get; set; }
        [Inject] public ChallengeGetReadyForPlaySignal ChallengeGetReadyForPlaySignal { get; set; }
        [Inject] public ChallengeReadyForPlaySignal ChallengeReadyForPlaySignal { get; set; }
        [Inject] public ILocalizer Localizer { get; set; }
        [Inject] public ChallengeOnInviteReceivedSignal ChallengeOnInviteReceivedSignal { get; set; }
        [Inject] public ChallengeShowOpponentIncompatibleToastSignal ChallengeShowOpponentIncompatibleToastSignal { get; set; }
        #endregion
        
        #region Challenge State Reference
        public string ChallengeID { get { return State.ChallengeID; } }
        public ChallengeStatus CurrentStatus { get { return State.Status; } }
        public string CurrentPersonaID { get { return State.PersonaID; } }
        
        public string GameMetadataPlayer
        {
            get { return State.GameMetadataPlayer; }
            set { State.GameMetadataPlayer = value; }
        }
        
        public string GameMetadataOpponent { get { return State.GameMetadataOpponent; } }
        #endregion
        
        private ChallengeState State = new ChallengeState();
        // ---------------------------------------
        // Challenge Methods
        // ---------------------------------------
        
        #region State Methods
        private void ClearMetadata()
        {
            State.GameMetadataOpponent = String.Empty;
            State.GameMetadataPlayer = String.Empty;
        }
        
        private void ResetId()
        {
            State.ChallengeID = String.Empty;
        }
        
        public void ClearChallenge()
        {
            ClearMetadata();
            ResetId();
            
            ChangeState(ChallengeStatus.None, String.Empty);
        }
        
        public void ChangeState(ChallengeStatus status, string personaID)
        {
            State.PersonaID = personaID;
            if (State.Status != status)
            {
                State.Status = status;
                IxlaRiaLog.Log("Challenge Status Changed : " + status + " LocalMeta=[" + State.GameMetadataPlayer + "] OtherMeta=[" + State.GameMetadataOpponent + "]");
                ChallengeStatusChangedSignal.Dispatch(State);
            }
        }
        
        public void GenerateNewId()
        {
            State.ChallengeID = Guid.NewGuid().ToString();
        }
        #endregion
        
        #region State Validation
        public bool CanSendInvite(string personaID, out string reason)
        {
            return CanStartChallenge(personaID, out reason);
        }
        
        public bool CanReceiveChallenge(string personaID, out string reason)
        {
            return CanStartChallenge(personaID, out reason) 
                && CurrentStatus != ChallengeStatus.Preparing;
        }
        
        private bool CanStartChallenge(string personaID, out string reason)
        {
            // Check if a challenge is already in progress
            if (CurrentStatus != ChallengeStatus.None && CurrentStatus != ChallengeStatus.Preparing)
            {
                reason = "Already In Challenge";
                return false;
            }
            
            // Check if we are friends with the persona
            FriendRecord friend = GetFriendRecord(personaID);
            if (friend == null)
            {
                reason = "Not A Friend";
                return false;
            }
            
            if(!IsFriendAvailableToChallenge(friend))
            {
                reason = "Friend Is Busy";
                SimulateLocalAutoDeclineMessage(personaID);
                return false;
            }
            
            reason = String.Empty;
            return true;
        }
        
        public bool CanAcceptChallenge(string personaID)
        {
            return CurrentPersonaID == personaID && CurrentStatus == ChallengeStatus.ChallengeReceived;
        }
        
        public bool CanReceiveAcceptChallenge(string personaID)
        {
            return CurrentPersonaID == personaID && CurrentStatus == ChallengeStatus.ChallengeSent;
        }

        public bool CanDeclineChallenge(string personaID)
        {
            return CurrentPersonaID == personaID 
                && (CurrentStatus == ChallengeStatus.ChallengeSent ||
                CurrentStatus == ChallengeStatus.ChallengeReceived ||
                CurrentStatus == ChallengeStatus.ChallengeAccepted);
        }
        
        public bool ShouldAutoDeclineInviteChallenge(string personaID)
        {
            return CurrentStatus != ChallengeStatus.None || !IsLocalPlayerAvailableToChallenge();
        }
        
        public bool ShouldAutoDeclineAcceptChallenge(string personaID)
        {
            return personaID != CurrentPersonaID
                || !IsLocalPlayerAvailableToChallenge()
                || CurrentStatus == ChallengeStatus.ChallengeReceived
                || CurrentStatus == ChallengeStatus.None;
        }
        
        private bool IsLocalPlayerAvailableToChallenge()
        {
            return IxlaRiaUser.StaticPlayerPresence.Challengeable;
        }
        
        private bool IsFriendAvailableToChallenge(FriendRecord friend)
        {
            return friend.PresenceStatus.Challengeable;
        }
        
        public FriendRecord GetFriendRecord(string personaID)
        {
            FriendsDatabase friendsDatabase = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends");
            FriendRecord friend = friendsDatabase.GetRecordForPersonaId(personaID);
            return friend;
        }
        #endregion
        
        #region Nimble Challenge Menu Hooks
        public void OnChallengeMenuPreparing()
        {
            if (CurrentStatus == ChallengeStatus.None)
            {
                ChangeState(ChallengeStatus.Preparing, String.Empty);
            }
            else
            {
                Debug.LogWarning("ChallengeManager : Attempted to set preparing state from " + CurrentStatus.GetDescription());
            }
        }
        
        public void OnChallengeMenuClosed()
        {
            if (CurrentStatus == ChallengeStatus.Preparing)
            {
                ChangeState(ChallengeStatus.None, String.Empty);
            }
        }
        #endregion
        
        #region Nimble Invite Hooks
        public void OnReceiveChallengeMessage(NimbleService_ChallengeService.ChallengeEvent challengeEvent)
        {
            ChallengeMessage message = challengeEvent.Deserialize();
            IxlaRiaLog.Log("Received Challenge Event: " + message);
            Cheat_UpdateChallengeDisplay();
            
            if (message.Event == NimbleChallengeMessage.InviteToBattle)
            {
                ChallengeOnInviteReceivedSignal.Dispatch(challengeEvent.SenderPersonaID, message);
            }
            else if (message.Event == NimbleChallengeMessage.CancelBattle)
            {
                OnCancelReceived(challengeEvent.SenderPersonaID);
            }
            else if (message.Event == NimbleChallengeMessage.AcceptBattle)
            {
                OnAcceptReceived(challengeEvent.SenderPersonaID, message);
            }
            else if (message.Event == NimbleChallengeMessage.AutoDeclineBattle)
            {
                OnCancelReceived(challengeEvent.SenderPersonaID);
            }
            else if (message.Event == NimbleChallengeMessage.IncompatibleDeclineBattle)
            {
                bool successfulCancel = OnCancelReceived(challengeEvent.SenderPersonaID);
                if (successfulCancel)
                {
                    FriendRecord friend = SingletonMonoBehaviour<CarrotDataCore>.Instance.Find<FriendsDatabase>("Friends").GetRecordForPersonaId(challengeEvent.SenderPersonaID);
                    ChallengeShowOpponentIncompatibleToastSignal.Dispatch(friend);
                }
            }
            else
            {
                OnCancelReceived(challengeEvent.SenderPersonaID);
            }
        }
        
        public void OnInviteReceiveSuccess(string personaID, ChallengeMessage message)
        {
            ClearMetadata();
            State.ChallengeID = message.Id;
            State.GameMetadataOpponent = message.PlayerMetadata;
            ChangeState(ChallengeStatus.ChallengeReceived, personaID);
            Cheat_UpdateChallengeDisplay();
        }
        
        public bool OnCancelReceived(string personaID)
        {
            IxlaRiaLog.Log(GetType() + ": Received incoming challenge cancel");
            return OnInviteCanceled(personaID, true);
        }
        
        public void OnAcceptReceived(string personaID, ChallengeMessage message)
        {
            if(CanReceiveAcceptChallenge(personaID))
            {
                IxlaRiaLog.Log(SuccessLogPrefix + GetType() + ": Challenge Accepted From " + personaID);
                
                State.GameMetadataOpponent = message.PlayerMetadata;
                ChangeState(ChallengeStatus.ChallengeAccepted, personaID);
                Cheat_UpdateChallengeDisplay();

                ChallengeGetReadyForPlaySignal.Dispatch(State);
                ChallengeReadyForPlaySignal.Dispatch(State);
            }
            else
            {
                if (ShouldAutoDeclineAcceptChallenge(personaID))
                {
                    IxlaRiaLog.LogWarning(FailLogPrefix + GetType() + ": Received unexpected incoming challenge accept message from " + personaID);
                    SendAutoDeclineMessage(personaID);
                }
                else
                {
                    IxlaRiaLog.LogWarning(FailLogPrefix + GetType() + ": Ignoring duplicate challenge accept message from " + personaID);
                }
            }
        }
        #endregion
        
        #region Local Invite Hooks
        public void OnInviteSent(string personaID)
        {
            string failureReason;
            if (CanSendInvite(personaID, out failureReason))
            {
                IxlaRiaLog.Log(SuccessLogPrefix + GetType() + ": Challenge Sent To " + personaID);
                ChangeState(ChallengeStatus.ChallengeSent, personaID);
                Cheat_UpdateChallengeDisplay();
            }
            else
            {
                IxlaRiaLog.LogWarning(FailLogPrefix + GetType() + ": Cannot Invite " + personaID + " -> " + failureReason);
            }
        }
        
        public void OnInviteAccepted(string personaID)
        {
            if (CanAcceptChallenge(personaID))
            {
                IxlaRiaLog.Log(SuccessLogPrefix + GetType() + ": Challenge Accepted To " + personaID);
                ChangeState(ChallengeStatus.ChallengeAccepted, personaID);
                Cheat_UpdateChallengeDisplay();
                
                ChallengeGetReadyForPlaySignal.Dispatch(State);
                ChallengeReadyForPlaySignal.Dispatch(State);
            }
            else
            {
                IxlaRiaLog.LogWarning(FailLogPrefix + GetType() + ": Invalid State to Accept Invite From " + personaID);
            }
        }
        
        public bool OnInviteCanceled(string personaID, bool wasDeclined = false)
        {
            if (CanDeclineChallenge(personaID))
            {
                IxlaRiaLog.Log(SuccessLogPrefix + GetType() + ": Challenge Denied To " + personaID);
                
                ChangeState(wasDeclined ? ChallengeStatus.ChallengeDeclined : ChallengeStatus.ChallengeCanceled, personaID);
                
                ClearMetadata();
                
                ChangeState(ChallengeStatus.None, String.Empty);
                Cheat_UpdateChallengeDisplay();
                return true;
            }
            else
            {
                IxlaRiaLog.LogWarning(FailLogPrefix + GetType() + ": Invalid State to Cancel Invite From " + personaID);
                return false;
            }
        }
        #endregion
        
        #region Debug Methods
        public void Cheat_UpdateChallengeDisplay()
        {
            if (Debug.isDebugBuild && CarrotCheatManager.Exists)
            {
                SingletonMonoBehaviour<CarrotDebugResponse>.Instance.SetText("Challenge Status", State.ToString());
            }
        }
        #endregion
        
        #region Auto Decline
        public void SendAutoDeclineMessage(string personaID, bool isIncompatibleGameDecline = false)
        {
            IxlaRiaLog.LogWarning("Sending Auto Decline Event To " + personaID);
            
            ChallengeAutoDeclineSignal.Dispatch(personaID, isIncompatibleGameDecline, AutoDeclineCallback);
        }

        private void AutoDeclineCallback(Command command)
        {
            // Nothing to do here
        }
        
        public void SimulateLocalAutoDeclineMessage(string personaID)
        {
            IxlaRiaLog.LogWarning("Simulating Local Auto Decline Event From " + personaID);

            ChatEventRecord eventModel = ChatEventRecord.CreateIncomingSystemInternalMsg(personaID, 
                                         Localizer.GetLocalizedStringSafe(GlobalValues.Challenge_AutoDeclineToast), 
                                         TimeHelper.GetUtcNowUnixTimeInSeconds());
            OnChatMessageReceivedSignal.Dispatch(eventModel, false);
        }
        #endregion
    }
}
