/*
 * Supplies retry parameters for polling plays and for sending plays. Each call returns a new
 * default-constructed instance, so no two callers share one.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class DefaultPvpRetryParametersFactory : PvpRetryParametersFactory
    {
        public RetryParameters GetPlayPollingRetryParameters()
        {
            return new RetryParameters();
        }

        public RetryParameters GetPlaySendingRetryParameters()
        {
            return new RetryParameters();
        }
    }
}
