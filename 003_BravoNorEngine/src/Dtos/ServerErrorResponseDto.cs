namespace BravoNor.Engine.Dtos {
    /// <summary>
    /// A server's error reply, read from the JSON body of a failed request; the client fills in
    /// the status code and URL.
    /// </summary>
    public class ServerErrorResponseDto {
        public enum ErrorCodes {
            None,
            ConnectionError,
            DataFormation,
            ForceFailPlayback,
            InvalidKill
        }

        public ErrorCodes ErrorCode;
        public string ErrorDetail;
        public string ErrorDebug;
        public int StatusCode;
        public string RequestedUrl;

        public override string ToString() {
            return $"{StatusCode} {ErrorCode} {ErrorDetail} ({RequestedUrl})";
        }
    }
}
