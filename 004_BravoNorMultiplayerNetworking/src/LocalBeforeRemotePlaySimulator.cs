/*
 * Runs a play locally first and sends it to the opponent only if the local run succeeds. Simulate
 * serializes the play, stores the service, and hands the play to the service processor. On success
 * the stored bytes are sent over the game connector and the remote service is told of the success.
 * On failure the failure is passed on and nothing is sent.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class LocalBeforeRemotePlaySimulator : PlaySimulator {

        [Inject]
        public PlayServiceProcessor ServiceProcessor { private get; set; }

        [Inject]
        public PvPGameConnector GameConnector { private get; set; }

        [Inject]
        public GameCommandSerializer Serializer { private get; set; }

        /// <summary>
        /// State is kept per instance, so a second Simulate before the callbacks arrive replaces
        /// it.
        /// </summary>
        private byte[] SerializedPlay { get; set; }
        private RemotePlayService Service { get; set; }

        public void Simulate(Play play, RemotePlayService service)
        {
            // Serializing first captures the play as it was before the local service processed it.
            SerializedPlay = Serializer.SerializePlay (play);
            Service = service;
            SimulatePlay (play);
        }

        void SimulatePlay(Play play) {
            ServiceProcessor.Process (play, HandleServiceSuccess, HandleServiceFailure);
        }

        void HandleServiceFailure(ServiceFailure failure){
            Service.HandlePlayFailure (failure);
        }

        void HandleServiceSuccess(){ 
            GameConnector.Send ("Play", SerializedPlay);
            Service.HandlePlaySuccess ();
        }
    }
}
