/*
 * Sends play posts to the server one at a time, in the order they were made. Each post is queued,
 * and only the request at the head of the queue is in flight. HandlePostComplete (on a server
 * reply) or HandleError (on a final failure) removes that head, runs its callback and sends the
 * next request.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System.Collections.Generic;
    using Core.Utilities;
    using Engine.Dtos;

    public class PvpPlayPoster
    {
        [Inject] public PvpDataPoster Poster { private get; set; }
        [Inject] public GameStateUpdateHandler StateUpdateHandler { private get; set; }
        
        public virtual void Post(string url, string data)
        {
            // Neither callback runs for a post made through this overload.
            Post(url, data, null, null);
        }

        /// <summary>
        /// onSuccess runs when the server answers this post, onFailure when it finally fails.
        /// </summary>
        public virtual void Post(string url, string data, System.Action onSuccess, System.Action onFailure)
        {
            var request = new PlayRequest(url, data, onSuccess, onFailure);
            Requests.Enqueue(request);
            // A count of one means the queue was empty, so nothing was in flight. For example,
            // with A in flight, posting B makes the count 2, so B waits and is sent when A is
            // dequeued.
            if (NotCurrentlyPosting()) Poster.Post(url, data, HandleError);
        }

        private void HandleError(ServerErrorResponseDto serverErrorResponse)
        {
            var error = new GameError(GameErrorCode.PlayResponseError);
            StateUpdateHandler.HandleSendPlayError(error, serverErrorResponse);
            // A final failure ends its request too, so the plays queued behind it still go out.
            if (Requests.Count <= 0) return;
            var failed = Requests.Dequeue();
            failed.OnFailure?.Invoke();
            PostNext();
        }

        private bool NotCurrentlyPosting()
        {
            // This is called right after the enqueue, so the new request is already counted.
            return Requests.Count == 1;
        }

        public virtual void HandlePostComplete()
        {
            // With an empty queue there is nothing to complete and nothing is sent.
            if (Requests.Count <= 0) return;
            var done = Requests.Dequeue();
            done.OnSuccess?.Invoke();
            PostNext();
        }

        private void PostNext()
        {
            if (Requests.Count <= 0) return;
            var request = Requests.Peek();
            Poster.Post(request.Url, request.Data, HandleError);
        }

        private struct PlayRequest
        {
            public PlayRequest(string url, string data, System.Action onSuccess, System.Action onFailure)
            {
                Url = url;
                Data = data;
                OnSuccess = onSuccess;
                OnFailure = onFailure;
            }

            public readonly string Url;
            public readonly string Data;
            public readonly System.Action OnSuccess;
            public readonly System.Action OnFailure;
        }

        private readonly Queue<PlayRequest> Requests = new Queue<PlayRequest>();
    }
}
