/*
 * Fakes a failed request so that the retry path runs. Start lowers the request's forced retry
 * count and then waits one frame on the routine runner. Unless it has been cancelled by then, it
 * logs the request and calls back with a synthetic error that carries the ForceFailPlayback code.
 * IsRetrying always reports true.
 */
using BravoNor.Core;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using System.Collections;

namespace BravoNor.Multiplayer.Networking
{
    public class ForcedRetryCancelable : Cancelable
    {
        private readonly IRoutineRunner RoutineRunner;
        private readonly ChannelLogger Logger;
        private readonly WebRequest Request;
        private readonly System.Action<WebRequest, ServerErrorResponseDto> Callback;
        private bool IsCancelled;

        public ForcedRetryCancelable(IRoutineRunner routineRunner, ChannelLogger logger, WebRequest request, System.Action<WebRequest, ServerErrorResponseDto> callback)
        {
            RoutineRunner = routineRunner;
            Logger = logger;
            Request = request;
            Callback = callback;
        }

        public void Start()
        {
            // The count drops when the attempt starts, not when it completes, so a cancelled
            // attempt still uses one up.
            --Request.ForcedRetryCount;

            RoutineRunner.StartCoroutine(WaitOneFrameThenCompete());
        }

        private IEnumerator WaitOneFrameThenCompete()
        {
            // Return to Unity's stuff for a frame before calling the callback.
            yield return null;

            // Cancel only sets this flag; the coroutine still resumes but skips the callback.
            if (!IsCancelled)
            {
                Complete();
            }
        }

        private void Complete()
        {
            Logger.LogDebug("NET", string.Format("Forced failure of {0}", Request.Url));
            var fakeError = new ServerErrorResponseDto()
            {
                ErrorCode = ServerErrorResponseDto.ErrorCodes.ForceFailPlayback
            };

            Callback(Request, fakeError);
        }
            
        public bool IsRetrying { get { return true; } }
        /// <summary>
        /// Cancel has no effect once the callback has already run.
        /// </summary>
        public void Cancel() {
            IsCancelled = true;
        }
    }
}
