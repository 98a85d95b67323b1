/*
 * Applies a mulligan on the local MulliganService. Only once that succeeds does it send a
 * MulliganCommandDto to the server as "Mulligan", before dispatching success. A local failure is
 * passed on and nothing is sent.
 */
namespace BravoNor.Multiplayer.Networking
{
    using Core;
    using Core.Services;
    using Core.Utilities;
    using Engine;
    using Engine.Dtos;

    public class RemoteMulliganService : MulliganService
    {
        [Inject(PvpContextKey.Main)]
        public MulliganService MulliganService { private get; set; }
        [Inject] public PvPGameConnector GameConnector { private get; set; }
        [Inject] public ISerializationPlatform Serializer { private get; set; }

        public override void Mulligan(MulliganData data)
        {
            var subscription = new ServiceSubscription();
            // The lambda keeps data for the success handler, which the subscription calls without
            // arguments.
            subscription.Subscribe(MulliganService, ()=> HandleServiceSuccess(data), HandleServiceFailure);
            MulliganService.Mulligan(data);
        }

        private void HandleServiceFailure(ServiceFailure reason)
        {
            DispatchFailureDelegate(reason);
        }

        private void HandleServiceSuccess(MulliganData data)
        {
            SendCommandToServer(data);
            DispatchSuccessDelegate();
        }

        private void SendCommandToServer(MulliganData data)
        {
            var dataDict = CreateSerializedMulliganDto(data);
            GameConnector.Send("Mulligan", dataDict);
        }

        private byte[] CreateSerializedMulliganDto(MulliganData data)
        {
            // The DTO carries the whole MulliganData, and also its PlayerId as the player entity
            // id.
            var dto = new MulliganCommandDto {MulliganData = data, PlayerEntityId = data.PlayerId};
            return Serializer.Serialize(dto);
        }
    }
}
