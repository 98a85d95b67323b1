/*
 * Asks listeners of the denial signal whether a challenge to the injected friend should be
 * refused, then passes the answer to the injected callback. The answer is true unless some
 * listener calls OnIncompatibleReturn before Dispatch returns.
 */
using System;
using strange.extensions.command.impl;

using IxlaRia;

namespace IxlaRia
{

    public class ChallengeOpponentCompatibilityTestCommand : Command
    {
        /// <summary>
        /// Starts true, so the result is true when there is no listener or no listener calls back.
        /// </summary>
        bool Compatible = true;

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
            // This must follow Dispatch, because only a callback made during Dispatch can change
            // Compatible before the value is reported.
            ResultCallback(Compatible);
        }

        public void OnIncompatibleReturn()
        {
            IxlaRiaLog.Log("Challenge Denied!");
            Compatible = false;
        }


    }
}
