/*
 * Applies a superblock card play received from the server. Data is decoded into a
 * PlaySuperblockCommandDto, and if both it and its Play are present, the Play goes to the
 * PlaySuperblockCardService bound under PvpContextKey.Main. Success from that service is reported
 * as a game state update. An invalid payload and any service failure are both reported as
 * InvalidMessageReceived.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System;
    using System.Collections.Generic;
    using Core;
    using Core.Services;
    using Core.Utilities;
    using Engine;
    using Engine.Dtos;

    public class PvpPlaySuperblockCardExecutable : JsonExecutable
    {
        [Inject(PvpContextKey.Main)]
        public PlaySuperblockCardService LocalService { private get; set; }
        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var dto = DeserializeDto();
            if (IsValidDto(dto))
            {
                PlayCardInService(dto);
            }
            else
            {
                GameStateUpdateHandler.HandleFailure(ServiceFailure.InvalidMessageReceived);
            }
        }

        private static bool IsValidDto(PlaySuperblockCommandDto dto)
        {
            // A decoded DTO whose Play is null is rejected the same way as a failed decode.
            return (dto != null) && (dto.Play != null);
        }

        private void PlayCardInService(PlaySuperblockCommandDto dto)
        {
            var subscription = new ServiceSubscription();
            // The subscription is made before PlayCard, so a result raised during that call is
            // caught.
            subscription.Subscribe(LocalService, HandleServiceSuccess, HandleServiceFailure);
            LocalService.PlayCard(dto.Play);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            // The reason given by the service is not passed on.
            GameStateUpdateHandler.HandleFailure(ServiceFailure.InvalidMessageReceived);
        }

        private void HandleServiceSuccess()
        {
            GameStateUpdateHandler.HandleGameStateUpdated();
        }

        private PlaySuperblockCommandDto DeserializeDto()
        {
            try
            {
                return PlaySerializer.Deserialize<PlaySuperblockCommandDto>(Data);
            }
            catch (Exception e)
            {
                Logger.LogError(
                    "PVP",
                    $"Error Deserializing Play Superblock: {e}");
                return null;
            }
        }
    }
}
