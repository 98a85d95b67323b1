/*
 * State names that the matchmaking client passes to its state machine when each request starts.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class MatchmakingState
    {
        public const string UNCANCELLABLE_STATE = "uncancellable";
        public const string CANCELLABLE_STATE = "cancellable";
    }
}
