namespace BravoNor.Utilities
{
    /// <summary>
    /// The Logging scope's entries: the log's settings; the log here has none to change, so none.
    /// </summary>
    public class LoggingDebugEntrySetBuilder : DebugEntrySetBuilder
    {
        public LoggingDebugEntrySetBuilder()
            : base("Logging")
        {
        }
    }
}
