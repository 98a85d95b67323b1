namespace BravoNor.Engine.Utilities {
    /// <summary>
    /// The outcome of a data sync, handed to the sync's completion actions.
    /// </summary>
    public class ServerSyncResults { }
}
