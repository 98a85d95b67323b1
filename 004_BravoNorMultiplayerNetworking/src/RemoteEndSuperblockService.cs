/*
 * Runs a keep-card step on the local EndSuperblockService. Only if that succeeds does it send an
 * EndSuperblockCommandDto for that player to the server as "EndSuperblock", before dispatching
 * success. A local failure is passed on and nothing reaches the server.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System;
    using Core.Services;
    using Core.Utilities;
    using Engine;
    using Engine.Dtos;

    public class RemoteEndSuperblockService : EndSuperblockService
    {
        [Inject(PvpContextKey.Main)]
        public EndSuperblockService EndSuperblockService { private get; set; }
        [Inject] public PvPGameConnector GameConnector { private get; set; }
        [Inject] public ISerializationPlatform Serializer { private get; set; }

        public override void KeepCard(int playerId)
        {
            // A new subscription is made for each call, so each call's success handler carries its
            // own playerId through the lambda.
            var subscription = new ServiceSubscription();
            Action originalAction = () => HandleServiceSuccess(playerId);
            subscription.Subscribe(EndSuperblockService, originalAction, HandleServiceFailure);
            EndSuperblockService.KeepCard(playerId);
        }

        private void HandleServiceFailure(ServiceFailure reason)
        {
            DispatchFailureDelegate(reason);
        }

        private void HandleServiceSuccess(int playerId)
        {
            // Sending comes before the success dispatch, so the server sees this step before any
            // reaction by listeners.
            SendCommandToServer(playerId);
            DispatchSuccessDelegate();
        }

        private void SendCommandToServer(int playerId)
        {
            var data = CreateSerializedEndSuperblockDto(playerId);
            GameConnector.Send("EndSuperblock", data);
        }

        private byte[] CreateSerializedEndSuperblockDto(int playerId)
        {
            var dto = new EndSuperblockCommandDto {PlayerEntityId = playerId};
            return Serializer.Serialize(dto);
        }
    }
}
