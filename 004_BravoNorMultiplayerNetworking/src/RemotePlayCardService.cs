/*
 * Runs a card play through the local multiplayer play service and, once that succeeds, sends it to
 * the server. Each call gets a Play from PlayBuilder and a new subscription to the local service's
 * outcome. On success the play is serialized as a "PlayCard" command, queued on the game connector
 * and handed back to PlayBuilder, and success is dispatched. On failure the failure is dispatched
 * and the play is handed back. Either way the Play is returned to PlayBuilder once, and nothing
 * reads it after that.
 */
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class RemotePlayCardService : PlayCardService
    {
        [Inject(PvpContextKey.MULTIPLAYER)]
        public PlayCardService LocalPlayService { private get; set; }

        [Inject]
        public PlayBuilder PlayBuilder { private get; set; }

        [Inject]
        public PvPGameConnector GameConnector { private get; set; }

        [Inject]
        public ISerializationPlatform SerializationPlatform { private get; set; }

        public override void PlayCard(Play data)
        {
            var subscription = new ServiceSubscription();
            var copiedPlay = PlayBuilder.BuildFromPlay(data);
            // Subscribing before calling the local service means a result the local service
            // dispatches synchronously inside PlayCard is still caught.
            SubscribeToService(copiedPlay, subscription);
            LocalPlayService.PlayCard(copiedPlay);
        }

        private void SubscribeToService(Play copiedPlay, ServiceSubscription subscription)
        {
            System.Action onSuccess = () => LocalPlaySucceeded(copiedPlay);
            System.Action<ServiceFailure> onFailure = x => LocalPlayFailed(x, copiedPlay);
            subscription.Subscribe(LocalPlayService, onSuccess, onFailure);
        }

        private void LocalPlayFailed(ServiceFailure failureEnum, Play play)
        {
            DispatchFailureDelegate(failureEnum);
            PlayBuilder.ReturnToSender(play);
        }

        private void LocalPlaySucceeded(Play play)
        {
            // The send only queues the move, so callers never wait on the server; a move made by a
            // success listener follows this one.
            var serializedDto = SerializePlayCommand(play);
            GameConnector.Send("PlayCard", serializedDto);
            PlayBuilder.ReturnToSender(play);
            AllowLocalGameplayToContinue();
        }
        
        private void AllowLocalGameplayToContinue()
        {
            DispatchSuccessDelegate();
        }

        private byte[] SerializePlayCommand(Play play)
        {
            // The command's PlayerEntityId is taken from the play itself, so it always matches the
            // play being sent.
            var command = new PlayCardCommandDto { Play = play, PlayerEntityId = play.PlayerId };
            return SerializationPlatform.Serialize(command);
        }
    }
}
