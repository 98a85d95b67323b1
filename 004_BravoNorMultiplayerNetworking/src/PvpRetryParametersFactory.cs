/*
 * Supplies retry parameters for polling plays and sending plays.
 */
namespace BravoNor.Multiplayer.Networking
{
    public interface PvpRetryParametersFactory {
        RetryParameters GetPlayPollingRetryParameters();
        RetryParameters GetPlaySendingRetryParameters();
    }
}
