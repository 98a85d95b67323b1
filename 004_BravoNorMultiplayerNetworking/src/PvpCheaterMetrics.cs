/*
 * Records one occurrence of suspected cheating.
 */
namespace BravoNor.Multiplayer.Networking
{
    public interface PvpCheaterMetrics {
        void Track();
    }
}
