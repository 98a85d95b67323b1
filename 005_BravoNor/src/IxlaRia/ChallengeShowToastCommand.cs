/*
 * Posts the localized incoming-challenge text into chat as a system message attributed to the
 * injected persona ID. The message is stamped with the current UTC Unix time in seconds and handed
 * on through OnChatMessageReceivedSignal.
 */
using strange.extensions.command.impl;
namespace IxlaRia
{
    public class ChallengeShowToastCommand : Command
    {
        [Inject]
        public string PersonaID { get; set; }

        [Inject]
        public OnChatMessageReceivedSignal OnChatMessageReceivedSignal { get; set; }

        [Inject]
        public ILocalizer Localizer { get; set; }

        public override void Execute()
        {
            string challengeIncomingText = Localizer.GetLocalizedStringSafe(LocalizationConfigKey.ChallengeIncomingToast);

            ChatEventRecord record = ChatEventRecord.CreateIncomingSystemInternalMsg(PersonaID, challengeIncomingText, TimeHelper.GetUtcNowUnixTimeInSeconds());

            OnChatMessageReceivedSignal.Dispatch(record, false);
        }
    }
}
