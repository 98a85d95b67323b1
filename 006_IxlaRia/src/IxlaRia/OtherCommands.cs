using strange.extensions.signal.impl;
using strange.extensions.command.impl;
using Carrot;
using System;
using System.Collections.Generic;
using System.Linq;
using NimbleCommands;

namespace IxlaRia
{
    public class ChallengeAcceptSignal : Signal<Action<Carrot.Command>> {}
    
    public class ChallengeDeclineSignal : Signal<Action<Carrot.Command>> {}
    
    public class ChallengeInviteSignal : Signal<String, Action<Carrot.Command>> {}
    
    public class ChallengeAutoDeclineSignal : Signal<String, bool, Action<Carrot.Command>> {}
    
    public class ChallengeShowScreenSignal : Signal<FriendRecord> {}
    
    public class ChallengeScreenVisibleSignal : Signal {}
    
    public class ChallengeGetReadyForPlaySignal : Signal<ChallengeState> {}
    
    public class ChallengeReadyForPlaySignal : Signal<ChallengeState> {}
    
    public class ChallengeSetLocalMetadataSignal : Signal<String> {}
    
    public class ChallengeClearSignal : Signal {}
    
    // ---
    // Commands
    // ---
    
    public class ChallengeAcceptCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public Action<Carrot.Command> Callback { get; set; }
        
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }
        
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        public override void Execute()
        {
            IxlaRiaWrapper.StartNimbleCommand("ChallengeAcceptCommand", new NimbleCommand_SendChallengeAccept(ChallengeManager.CurrentPersonaID, ChallengeManager), Callback);
        }
    }
    
    public class ChallengeAutoDeclineCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public Action<Carrot.Command> Callback { get; set; }
        
        [Inject]
        public String UserID { get; set; }
        
        [Inject]
        public bool IsCustomGameAutoDecline { get; set; }
        
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }
        
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        public override void Execute()
        {
            if (IsCustomGameAutoDecline)
            {
                IxlaRiaWrapper.StartNimbleCommand("ChallengeAutoDeclineCommand", new NimbleCommand_SendChallengeIncompatibleDecline(UserID, ChallengeManager), Callback);
            }
            else
            {
                IxlaRiaWrapper.StartNimbleCommand("ChallengeAutoDeclineCommand", new NimbleCommand_SendChallengeAutoDecline(UserID, ChallengeManager), Callback);
            }
        }
    }
    
    public class ChallengeClearCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }
            
        public override void Execute()
        {
            ChallengeManager.ClearChallenge();
        }
    }
    
    public class ChallengeDeclineCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public Action<Carrot.Command> Callback { get; set; }
        
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }
        
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        public override void Execute()
        {
            IxlaRiaWrapper.StartNimbleCommand("ChallengeDeclineCommand", new NimbleCommand_SendChallengeDecline(ChallengeManager.CurrentPersonaID, ChallengeManager), Callback);
        }
    }
    
    public class ChallengeInviteCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public Action<Carrot.Command> Callback { get; set; }
        
        [Inject]
        public String UserID { get; set; }
        
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }
        
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        public override void Execute()
        {
            ChallengeManager.GenerateNewId();
            IxlaRiaWrapper.StartNimbleCommand("ChallengeInviteCommand", new NimbleCommand_SendChallengeInvite(UserID, ChallengeManager), Callback);
        }
    }
    
    public class ChallengeOnInviteReceivedSignal : Signal<String, ChallengeMessage> {}
    
    public class ChallengeOnInviteReceivedCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public String PersonaID { get; set; }
        
        [Inject]
        public ChallengeMessage Message { get; set; }
        
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }
        
        [Inject]
        public SocialChallengeAllowClientOverrideSignal SocialChallengeAllowClientOverrideSignal { get; set; }
        
        [Inject]
        public ChallengeOpponentCompatibilityTestSignal ChallengeOpponentCompatibilityTestSignal { get; set; }
        
        [Inject]
        public ChallengeShowToastSignal ChallengeShowToastSignal { get; set; }
        
        [Inject]
        public ChallengeShowScreenSignal ChallengeShowScreenSignal { get; set; }
        
        public bool ClientCustomOpponentDenial = false;
        public bool ClientOverrideIsChallengeAllowed = true;
        
        public override void Execute()
        {
            string failureReason;
            bool canReceive = ChallengeManager.CanReceiveChallenge(PersonaID, out failureReason);
            if (canReceive)
            {
                AllowClientToDenyChallenge();
            }

            if (canReceive && ClientOverrideIsChallengeAllowed)
            {
                IxlaRiaLog.Log(ChallengeManager.SuccessLogPrefix + GetType() + ": Challenge Received From " + PersonaID);

                ChallengeManager.OnInviteReceiveSuccess(PersonaID, Message);
                ChallengeShowToastSignal.Dispatch(PersonaID);
                ChallengeShowScreenSignal.Dispatch(ChallengeManager.GetFriendRecord(PersonaID));
            }
            else
            {
                IxlaRiaLog.LogWarning(ChallengeManager.FailLogPrefix + GetType() + ": Incoming Challenge Blocked -> " + failureReason);
                if (!ClientOverrideIsChallengeAllowed || ChallengeManager.ShouldAutoDeclineInviteChallenge(PersonaID))
                {
                    IxlaRiaLog.LogWarning(ChallengeManager.FailLogPrefix + GetType() + ": Received unexpected incoming challenge invite from " + PersonaID);
                    ChallengeManager.SendAutoDeclineMessage(PersonaID, ClientCustomOpponentDenial);
                }
            }
        }
        
        private void AllowClientToDenyChallenge()
        {
            IxlaRiaLog.Log("Challenge manager testing if client wants to deny challenge.");
            SocialChallengeAllowClientOverrideSignal.Dispatch(OnClientDenyChallenge);
            
            if (ClientOverrideIsChallengeAllowed)
            {
                IxlaRiaLog.Log("Challenge manager testing for opponent game client incompatibility.");
                ChallengeOpponentCompatibilityTestSignal.Dispatch(ChallengeManager.GetFriendRecord(PersonaID), OnClientOpponentTestReturn);
            }
        }
        
        private void OnClientDenyChallenge()
        {
            IxlaRiaLog.Log("Challenge manager denied via arbitrary client reason.");
            ClientOverrideIsChallengeAllowed = false;
        }
        
        private void OnClientOpponentTestReturn(bool allowed)
        {
            if (!allowed)
            {
                IxlaRiaLog.Log("Challenge manager denied due to friend incompatibility.");
                ClientOverrideIsChallengeAllowed = false;
                ClientCustomOpponentDenial = true;
            }
        }
    }
    
    public class ChallengeOpponentCompatibilityTestSignal : Signal<FriendRecord, Action<bool>> {}
    
    public class ChallengeOpponentCompatibilityTestCommand : strange.extensions.command.impl.Command
    {
        private bool Compatible = true;
        
        [Inject]
        public FriendRecord Friend { get; set; }
        
        [Inject]
        public Action<bool> ResultCallback { get; set; }
        
        [Inject]
        public SocialChallengeAllowClientOpponentDenialSignal SocialChallengeAllowClientOpponentDenialSignal { get; set; }
        
        public override void Execute()
        {
            IxlaRiaLog.Log("ChallengeOpponentCompatibilityTest : Checking if client wants to deny challenge.");
            
            SocialChallengeAllowClientOpponentDenialSignal.Dispatch(Friend, OnIncompatibleReturn);

            IxlaRiaLog.Log("ChallengeTest Compatible : " + Compatible);
            ResultCallback(Compatible);
        }
        
        public void OnIncompatibleReturn()
        {
            IxlaRiaLog.Log("Challenge Denied!");
            Compatible = false;
        }
    }
    
    public class ChallengeSendNimbleTelemetryCommand : strange.extensions.command.impl.Command
    {
        private const String CHALLENGE_EVENT_ID = "80087";
        private const String CHALLENGE_EVENT_NAME = "Challenge";
        
        private static readonly ChallengeStatus[] VALID_STATES = new[] { ChallengeStatus.ChallengeSent,
                                                                         ChallengeStatus.ChallengeAccepted,
                                                                         ChallengeStatus.ChallengeCanceled,
                                                                         ChallengeStatus.ChallengeDeclined };
                                                                         
        [Inject]
        public ChallengeState ChallengeState { get; set; }
        
        [Inject]
        public NimbleTracking NimbleTracking { get; set; }
        
        public override void Execute()
        {
            IxlaRiaLog.Log("Sending challenge state to nimble telemetry : [" + ChallengeState + "]");
            
            if (IsValidState())
            {
                String challengeHandler = ChallengeState.Status.GetDescription();
                
                Dictionary<string, string> followData =
                    NimbleTracking.BuildNimbleParameterData (
                        new string[] { "challenge", challengeHandler.ToLower(), string.Empty,
                                       ChallengeState.ChallengeID, ChallengeState.PersonaID, 
                                       "persona"
                    });
                
                NimbleTracking.LogCustomEvent (CHALLENGE_EVENT_ID, CHALLENGE_EVENT_NAME, followData);
            }
        }
        
        private bool IsValidState()
        {
            return VALID_STATES.Contains(ChallengeState.Status);
        }
    }
    
    public class ChallengeSetLocalMetadataCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public ChallengeManager ChallengeManager { get; set; }
        
        [Inject]
        public String Metadata{ get; set; }
        
        public override void Execute()
        {
            IxlaRiaLog.Log("Setting Local Challenge Metadata : [" + Metadata + "]");
            ChallengeManager.GameMetadataPlayer = Metadata;
        }
    }
    
    public class ChallengeShowOpponentIncompatibleToastSignal : Signal<FriendRecord> {}
    
    public class ChallengeShowOpponentIncompatibleToastCommand : strange.extensions.command.impl.Command
    {
        public String DenialReason;
        
        [Inject]
        public FriendRecord Friend { get; set; }
        
        [Inject]
        public ChallengeShowToastSignal ChallengeShowToastSignal { get; set; }
        
        [Inject]
        public OnChatMessageReceivedSignal OnChatMessageReceivedSignal { get; set; }
        
        [Inject]
        public SocialChallengeGetClientOpponentDenialReasonSignal SocialChallengeGetClientOpponentDenialReasonSignal { get; set; }
        
        [Inject]
        public ILocalizer Localizer { get; set; }
        
        public override void Execute()
        {
            IxlaRiaLog.Log("IncompatibleToast Start");
            
            SocialChallengeGetClientOpponentDenialReasonSignal.Dispatch(Friend, OnDenialReasonReturn);

            if (!String.IsNullOrEmpty(DenialReason))
            {
                IxlaRiaLog.Log("IncompatibleToast TryToShow Reason=" + DenialReason);
                
                ChatEventRecord eventModel = ChatEventRecord.CreateIncomingSystemInternalMsg(Friend.PersonaId, 
                                             Localizer.GetLocalizedStringSafe(DenialReason), 
                                             TimeHelper.GetUtcNowUnixTimeInSeconds());
                OnChatMessageReceivedSignal.Dispatch(eventModel, false);
            }
        }

        public void OnDenialReasonReturn(string reason)
        {
            DenialReason = reason;
        }
    }
    
    public class ChallengeShowToastSignal : Signal<String> {}
    
    public class ChallengeShowToastCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public String PersonaID { get; set; }
        
        [Inject]
        public OnChatMessageReceivedSignal OnChatMessageReceivedSignal { get; set; }
        
        [Inject]
        public ILocalizer Localizer { get; set; }
        
        public override void Execute()
        {
            ChatEventRecord eventModel = ChatEventRecord.CreateIncomingSystemInternalMsg(PersonaID, 
                                         Localizer.GetLocalizedStringSafe(GlobalValues.Challenge_IncomingToast), 
                                         TimeHelper.GetUtcNowUnixTimeInSeconds());
            OnChatMessageReceivedSignal.Dispatch(eventModel, false);
        }
    }
}
