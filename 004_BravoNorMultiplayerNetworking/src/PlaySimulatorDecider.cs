/*
 * Chooses how plays are simulated: server first when the authority decider reports server
 * authority, otherwise local first.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class PlaySimulatorDecider {

        [Inject]
        public RemoteBeforeLocalPlaySimulator RemoteBeforeLocal { private get; set; }

        [Inject]
        public LocalBeforeRemotePlaySimulator LocalBeforeRemote { private get; set; }

        [Inject]
        public PvpAuthorityDecider AuthorityDecider { private get; set; }

        public PlaySimulator GetPlaySimulator()
        {
            // The decider is asked on every call, so the choice can differ from one play to the
            // next.
            if (AuthorityDecider.IsUsingPvpServerAuthority())
            {
                return RemoteBeforeLocal;
            }

            return LocalBeforeRemote;
        }
    }
}
