/*
 * Sends a custom telemetry event describing the current challenge state. Only the sent, accepted,
 * canceled and declined statuses produce an event; any other status is logged and dropped. The
 * status description is lowercased and combined with the challenge ID and persona ID through
 * BuildNimbleParameterData. The resulting parameter dictionary is then logged under a fixed event
 * ID and event name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ChallengeSendNimbleTelemetryCommand : Command
    {
        private const string CHALLENGE_EVENT_ID = "80087";
        private const string CHALLENGE_EVENT_NAME = "Challenge";

        /// <summary>
        /// Allow-list read by IsValidState. A status missing from it, for example
        /// ChallengeReceived, sends no telemetry.
        /// </summary>
        private static readonly ChallengeStatus[] VALID_STATES = new[] 
        { 
            ChallengeStatus.ChallengeSent, 
            ChallengeStatus.ChallengeAccepted, 
            ChallengeStatus.ChallengeCanceled,
            ChallengeStatus.ChallengeDeclined
        };
        
        [Inject]
        public ChallengeState ChallengeState { get; set; }
        
        [Inject]
        public NimbleTracking NimbleTracking { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Sending challenge state to nimble telemetry : [" + ChallengeState + "]");

            if (IsValidState())
            {
                string challengeState = ChallengeState.Status.GetDescription();

                Dictionary<string, string> customParamsDict = NimbleTracking.BuildNimbleParameterData(
                    "challenge",
                    challengeState.ToLower(),
                    string.Empty,
                    ChallengeState.ChallengeID,
                    ChallengeState.PersonaID,
                    "persona");

                NimbleTracking.LogCustomEvent(CHALLENGE_EVENT_ID, CHALLENGE_EVENT_NAME, customParamsDict);
            }
        }

        private bool IsValidState()
        {
            return VALID_STATES.Contains(ChallengeState.Status);
        }
    }
}
