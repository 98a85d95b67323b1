/*
 * Runs an end of mulligan on the local EndMulliganService. Only if that succeeds does it send an
 * EndMulliganCommandDto for the same player to the server as "EndMulligan", before dispatching
 * success. A local failure is passed on unchanged and nothing is sent.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System;
    using Core.Services;
    using Core.Utilities;
    using Engine;
    using Engine.Dtos;

    public class RemoteEndMulliganService : EndMulliganService
    {
        [Inject(PvpContextKey.Main)]
        public EndMulliganService EndMulliganService { private get; set; }
        [Inject] public PvPGameConnector GameConnector { private get; set; }
        [Inject] public ISerializationPlatform Serializer { private get; set; }

        public override void EndMulligan(int playerId)
        {
            var subscription = new ServiceSubscription();
            // The lambda captures playerId because the subscription's success callback takes no
            // arguments.
            Action originalAction = () => HandleServiceSuccess(playerId);
            subscription.Subscribe(EndMulliganService, originalAction, HandleServiceFailure);
            EndMulliganService.EndMulligan(playerId);
        }

        private void HandleServiceFailure(ServiceFailure reason)
        {
            DispatchFailureDelegate(reason);
        }

        private void HandleServiceSuccess(int playerId)
        {
            // The command is sent before success is dispatched, which keeps it ahead of anything a
            // listener sends in reply.
            SendCommandToServer(playerId);
            DispatchSuccessDelegate();
        }

        private void SendCommandToServer(int playerId)
        {
            var data = CreateSerializedEndMulliganDto(playerId);
            GameConnector.Send("EndMulligan", data);
        }

        private byte[] CreateSerializedEndMulliganDto(int playerId)
        {
            var dto = new EndMulliganCommandDto {PlayerEntityId = playerId};
            return Serializer.Serialize(dto);
        }
    }
}
