/*
 * Plays a superblock card through the local service, and only after local success sends a
 * "PlaySuperblock" command to the server, then dispatches success. A failure is forwarded as is,
 * and nothing is sent. The local service receives the caller's play, while the sent command is
 * built from the Play that PlayBuilder returned, which goes back to PlayBuilder after it is
 * serialized.
 */
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class RemotePlaySuperblockCardService : PlaySuperblockCardService
    {
        [Inject(PvpContextKey.MULTIPLAYER)]
        public PlaySuperblockCardService LocalService { private get; set; }

        [Inject]
        public PvPGameConnector GameConnector { private get; set; }

        [Inject]
        public ISerializationPlatform Serializer { private get; set; }

        [Inject]
        public PlayBuilder PlayBuilder { private get; set; }

        public override void PlayCard(Play play)
        {
            var subscription = new ServiceSubscription();
            var copiedPlay = PlayBuilder.BuildFromPlay(play);
            System.Action onSuccess = () => HandleServiceSuccess(copiedPlay);
            // Subscribed before the local call so a synchronous result from LocalService.PlayCard
            // is not missed.
            subscription.Subscribe(LocalService, onSuccess, HandleServiceFailure);

            LocalService.PlayCard(play);
        }

        private void HandleServiceSuccess(Play play)
        {
            // The send comes before DispatchSuccessDelegate, so the command is queued before
            // success listeners run.
            SendCommandToServer(play);
            DispatchSuccessDelegate();
        }

        private void SendCommandToServer(Play play)
        {
            var serializedDto = CreateSerializedSuperblockDto(play);
            GameConnector.Send("PlaySuperblock", serializedDto);
            PlayBuilder.ReturnToSender(play);
        }

        private byte[] CreateSerializedSuperblockDto(Play play)
        {
            var dto = new PlaySuperblockCommandDto { Play = play };
            return Serializer.Serialize(dto);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            DispatchFailureDelegate(serviceFailure);
        }
    }
}
