/*
 * Service for plays that involve the remote side. Process asks the decider for a simulator and
 * passes itself in. The simulator later calls HandlePlaySuccess or HandlePlayFailure, which
 * dispatch the service's success or failure delegates.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemotePlayService : BaseService {

        [Inject]
        public PlaySimulatorDecider Decider { private get; set; }

        public sealed override void Process(Play play)
        {
            Decider
                .GetPlaySimulator()
                .Simulate (play, this);
        }

        public void HandlePlayFailure(ServiceFailure failure)
        {
            DispatchFailureDelegate (failure);
        }

        public void HandlePlaySuccess()
        {
            DispatchSuccessDelegate ();
        }
    }
}
