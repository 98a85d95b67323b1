/*
 * Asks a listener for the reason the injected friend cannot be challenged. A listener supplies the
 * reason by calling OnDenialReasonReturn before Dispatch returns. If a non-empty reason arrives,
 * it is used as a localization key. The localized text is posted to chat as an incoming system
 * message attributed to the friend's persona ID, stamped with the current UTC Unix time in
 * seconds.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ChallengeShowOpponentIncompatibleToastCommand : Command
    {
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

        /// <summary>
        /// Filled only through OnDenialReasonReturn. It stays null when no listener answers.
        /// </summary>
        public string DenialReason;

        public override void Execute()
        {
            IxlaRiaLog.Log("IncompatibleToast Start");
            SocialChallengeGetClientOpponentDenialReasonSignal.Dispatch(Friend, OnDenialReasonReturn);

            // A null or empty reason, or no answer arriving during Dispatch, means nothing is
            // posted.
            if (string.IsNullOrEmpty(DenialReason) == false)
            {
                IxlaRiaLog.Log("IncompatibleToast TryToShow Reason=" + DenialReason);
                // The stored reason is treated as a localization key here, not as display text.
                string localizedStr = Localizer.GetLocalizedStringSafe(DenialReason);
                ChatEventRecord record = ChatEventRecord.CreateIncomingSystemInternalMsg(Friend.PersonaId, localizedStr, TimeHelper.GetUtcNowUnixTimeInSeconds());
                
                OnChatMessageReceivedSignal.Dispatch(record, false);
            }
        }

        public void OnDenialReasonReturn(string reason)
        {
            DenialReason = reason;
        }
    }
}
