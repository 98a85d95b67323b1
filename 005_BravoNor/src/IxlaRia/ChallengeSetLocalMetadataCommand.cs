/*
 * Stores the injected metadata string as the local player's metadata on the challenge manager.
 * Challenge messages built later read this value when they are constructed.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class ChallengeSetLocalMetadataCommand : Command
    {
        [Inject]
        public ChallengeManager ChallengeManager{ get; set; }

        [Inject]
        public string Metadata { get; set; }

        public override void Execute()
        {
            IxlaRiaLog.Log("Setting Local Challenge Metadata : [" + Metadata + "]");
            ChallengeManager.GameMetadataPlayer = Metadata;
            }
    }
}
