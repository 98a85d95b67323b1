namespace BravoNor.Engine {
    /// <summary>
    /// Logs a message under a channel name ("PVP", "SOCIAL", "QUESTS" ...).
    /// </summary>
    public interface ChannelLogger {
        void LogVerbose(string channel, string message);
        void LogDebug(string channel, string message);
        void LogWarning(string channel, string message);
        void LogError(string channel, string message);
    }
}
