namespace BravoNor.Engine {
    /// <summary>
    /// Why a service or a replayed server message did not complete.
    /// </summary>
    public enum ServiceFailure {
        UNKNOWN,
        ServerError,
        MALFORMED_RESPONSE,
        InvalidMessageReceived,
        MISSING_REQUIRED_INPUTS,
        UnableToValidatePlay,
        ILLEGAL_PLAYER_ID
    }
}
