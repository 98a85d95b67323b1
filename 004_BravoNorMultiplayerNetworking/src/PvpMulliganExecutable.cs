/*
 * Applies a mulligan that arrived from the server to the local game. The payload in Data is
 * decoded into a MulliganCommandDto, and its MulliganData is passed to the MulliganService bound
 * under PvpContextKey.Main. The service's success or failure is forwarded to
 * GameStateUpdateHandler through a ServiceSubscription. A payload that cannot be decoded is
 * reported as InvalidMessageReceived.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using Core;
    using Core.Services;
    using Core.Utilities;
    using Engine;
    using Engine.Dtos;
    using strange.extensions.injector.api;

    public class PvpMulliganExecutable : JsonExecutable
    {
        [Inject(PvpContextKey.Main)] public MulliganService LocalService { private get; set; }
        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var dto = DeserializeDto();
            if (dto != null)
            {
                Mulligan(dto);
            }
            else
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.InvalidMessageReceived);
            }
        }

        private void Mulligan(MulliganCommandDto dto)
        {
            var subscription = new ServiceSubscription();
            // The subscription is made before Mulligan is called, so a result the service
            // dispatches during that call is not missed.
            subscription.Subscribe(LocalService, HandleServiceSuccess, HandleServiceFailure);
            LocalService.Mulligan(dto.MulliganData);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            GameStateUpdateHandler.HandleFailure(serviceFailure);
        }

        private void HandleServiceSuccess()
        {
            GameStateUpdateHandler.HandleGameStateUpdated();
        }

        private MulliganCommandDto DeserializeDto()
        {
            try
            {
                // Deserialize throws when key "p" is missing or is not valid Base64, and the catch
                // below turns that into null.
                var mulligan = PlaySerializer.Deserialize<MulliganCommandDto>(Data);
                Logger.LogDebug(
                    "PVP",
                    $"Got Mulligan from server: Card {(mulligan != null ? mulligan.MulliganData.CardId.ToString(CultureInfo.InvariantCulture) : "INVALID")}");
                return mulligan;
            }
            catch(Exception e)
            {
                Logger.LogError(
                    "PVP",
                    $"Error Deserializing Mulligan: {e}");
                return null;
            }
        }
    }
}
