internal partial class UnlockResponse {
    private System.Net.Sockets.SocketError socketError;
    private System.Net.WebExceptionStatus webStatus;
    /// <summary>
    /// Starts at OK, so a response built from a web status or response code still reports OK for
    /// HTTP unless it is changed later.
    /// </summary>
    private System.Net.HttpStatusCode httpStatus = System.Net.HttpStatusCode.OK;
    private UpdateResponseCode responseCode;
    private string message;
    public UnlockResponse() {
    }
    public UnlockResponse(System.Net.WebExceptionStatus status) {
        SetStatus(status);
    }
    public UnlockResponse(System.Net.HttpStatusCode status) {
        SetStatus(status);
    }
    public UnlockResponse(UpdateResponseCode code) {
        ResponseCode = code;
    }
    public UpdateResponseCode ResponseCode {
        get {
            return responseCode;
        }
        set {
            responseCode = value;
        }
    }
}
