/*
 * Sends a play to the server first and applies it locally only after the server accepts it.
 * Simulate keeps a clone of the play and sends the serialized original through the game connector.
 * When the server succeeds, the clone is run through the local service processor, and a local
 * success is reported to the remote service. Any server failure or local failure reaches the
 * service as UnableToValidatePlay.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteBeforeLocalPlaySimulator : PlaySimulator {

        [Inject]
        public PvPGameConnector GameConnector { private get; set; }

        [Inject]
        public GameCommandSerializer Serializer { private get; set; }

        [Inject]
        public PlayServiceProcessor ServiceProcessor { private get; set; }

        private RemotePlayService RemoteService;
        private Play Play;

        public void Simulate(Play play, RemotePlayService service)
        {
            RemoteService = service;
            // The clone, not the caller's play, is what gets processed locally after the server
            // replies.
            Play = play.Clone ();

            byte[] data = Serializer.SerializePlay (play);
            GameConnector.Send ("Play", data,
                HandleServerSuccess,
                HandleServerFailure);
        }

        void HandleServerSuccess(){
            ServiceProcessor.Process (Play,
                HandleServiceSuccess,
                HandleServiceFailure);
        }

        void HandleServiceSuccess(){
            RemoteService.HandlePlaySuccess ();
        }

        void HandleServiceFailure(ServiceFailure serviceFailure){
            // The specific local failure is dropped, so every failure maps to
            // UnableToValidatePlay.
            HandleServerFailure ();
        }

        void HandleServerFailure(){
            RemoteService.OnFailure (ServiceFailure.UnableToValidatePlay);
        }
    }
}
