/*
 * Starts the local game and, on success, reports success and then starts polling the server for
 * PvP messages. A failure is forwarded without polling. The handlers are attached for each start
 * and detached on either outcome.
 */
using BravoNor.Core;
using BravoNor.Core.Services;
using BravoNor.Engine;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Multiplayer.Networking
{
    public class RemoteStartGameService : StartGameService
    {
        [Inject(PvpContextKey.MULTIPLAYER)]
        public StartGameService LocalStartGameService { private get; set; }

        [Inject]
        public PvpMessagePoller Poller { private get; set; }

        public override void StartGame()
        {
            LocalStartGameService.OnSuccess += HandleServiceSuccess;
            LocalStartGameService.OnFailure += HandleServiceFailure;
            LocalStartGameService.StartGame();
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            RemoveHandlers();
            OnFailure(serviceFailure);
        }

        private void HandleServiceSuccess()
        {
            RemoveHandlers();
            // Success is dispatched before polling begins, so listeners react to the start before
            // any server message can arrive through the poller.
            OnSuccess();
            Poller.PollForMessages();
        }

        private void RemoveHandlers()
        {
            LocalStartGameService.OnFailure -= HandleServiceFailure; 
            LocalStartGameService.OnSuccess -= HandleServiceSuccess;
        }
    }
}
