/*
 * Handles an end-mulligan message from the server: Data is deserialized into an
 * EndMulliganCommandDto, and the end of mulligan is run for that player entity on the LOCAL
 * EndMulliganService. A parse failure is logged and reported as MALFORMED_RESPONSE. The service's
 * own success or failure is passed on to GameStateUpdateHandler.
 */
using System.Collections.Generic;
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using ServiceSubscription = BravoNor.Core.Utilities.ServiceSubscription;


namespace BravoNor.Multiplayer.Networking
{
    public class PvpEndMulliganExecutable : JsonExecutable, IExecutable
    {
        [Inject(PvpContextKey.LOCAL)]
        public EndMulliganService EndMulliganService { private get; set; }

        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var dto = ParseData();
            if (dto == null)
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.MALFORMED_RESPONSE);
                return;
            }

            EndMulligan(dto);
        }

        EndMulliganCommandDto ParseData()
        {
            try
            {
                // Any exception from deserializing becomes null, so Execute reports a failure
                // instead of throwing.
                var dto = (PlaySerializer.Deserialize<EndMulliganCommandDto>(Data));
                return dto;
            }
            catch (System.Exception ex)
            {
                Logger.LogError("PVP", "Failure Parsing End Mulligan: " + ex);
                return null;
            }
        }

        void EndMulligan(EndMulliganCommandDto dto)
        {
            // The subscription is made before the call, so a result the service reports during
            // EndMulligan is still received.
            new ServiceSubscription().Subscribe(EndMulliganService, HandleServiceSucess, HandleServiceFailure);
            EndMulliganService.EndMulligan(dto.PlayerEntityId);
        }

        /// <summary>
        /// Forwards the service's own failure code unchanged.
        /// </summary>
        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            GameStateUpdateHandler.HandleFailure(serviceFailure);
        }

        private void HandleServiceSucess()
        {
            GameStateUpdateHandler.HandleGameStateUpdated();
        }
    }
}
