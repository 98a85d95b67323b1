using BravoNor.Multiplayer.Networking;

namespace BravoNor.Matchmaking
{
    /// <summary>
    /// Null object: callers hold and cancel it without checking whether anything runs.
    /// </summary>
    public class NullCancellable : Cancelable
    {
        public NullCancellable()
        {
        }

        /// <summary>
        /// Does nothing, so calling it repeatedly is harmless.
        /// </summary>
        public void Cancel()
        {
        }

        /// <summary>
        /// Nothing runs, so nothing is retried.
        /// </summary>
        public bool IsRetrying
        {
            get { return false; }
        }
    }
}
