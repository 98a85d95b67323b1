namespace BravoNor.Multiplayer.Networking
{
    using System.Collections.Generic;
    using Core.Utilities;
    using Engine.Dtos;

    /// <summary>
    /// Serializes outgoing plays: only one post is in flight at a time and the rest wait in a FIFO
    /// queue.
    /// </summary>
    public class PvpPlayPoster
    {
        [Inject] public PvpDataPoster Poster { private get; set; }
        [Inject] public GameStateUpdateHandler StateUpdateHandler { private get; set; }
        
        public virtual void Post(string url, string data)
        {
            var request = new PlayRequest(url, data);
            // The request stays at the head of the queue while posting and is removed only when
            // the post completes.
            Requests.Enqueue(request);
            // A count of one after enqueueing means the queue was empty, so nothing else is
            // posting and this one starts now.
            if (NotCurrentlyPosting()) Poster.Post(url, data, HandleError);
        }

        private void HandleError(ServerErrorResponseDto serverErrorResponse)
        {
            var error = new GameError(GameErrorCode.PlayResponseError);
            StateUpdateHandler.HandleSendPlayError(error, serverErrorResponse);
        }

        private bool NotCurrentlyPosting()
        {
            return Requests.Count == 1;
        }

        public virtual void HandlePostComplete()
        {
            // Guards an early or extra completion when nothing is queued.
            if (Requests.Count <= 0) return;
            Requests.Dequeue();
            if (Requests.Count <= 0) return;
            // Peek, not Dequeue: the next request stays queued until its own completion arrives.
            var request = Requests.Peek();
            Poster.Post(request.Url, request.Data, HandleError);
        }

        private struct PlayRequest
        {
            public PlayRequest(string url, string data)
            {
                Url = url;
                Data = data;
            }

            public readonly string Url;
            public readonly string Data;
        }

        private readonly Queue<PlayRequest> Requests = new Queue<PlayRequest>();
    }
}
