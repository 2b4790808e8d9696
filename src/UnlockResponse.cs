internal partial class UnlockResponse {
    private System.Net.Sockets.SocketError socketError;
    private System.Net.WebExceptionStatus webStatus;
    /// <summary>
    /// The HTTP status defaults to OK. The other fields default to zero, which for
    /// WebExceptionStatus and SocketError is Success.
    /// </summary>
    private System.Net.HttpStatusCode httpStatus = System.Net.HttpStatusCode.OK;
    private UpdateResponseCode responseCode;
    private string message;
    public UnlockResponse() {
    }
    /// <summary>
    /// Each status constructor sets only its own status, so a response built from a
    /// WebExceptionStatus still reports OK as its HTTP status.
    /// </summary>
    public UnlockResponse(System.Net.WebExceptionStatus status) {
        SetStatus(status);
    }
    public UnlockResponse(System.Net.HttpStatusCode status) {
        SetStatus(status);
    }
    public UnlockResponse(UpdateResponseCode code) {
        ResponseCode = code;
    }
    public void SetStatus(System.Net.WebExceptionStatus status) {
        webStatus = status;
    }
    public void SetStatus(System.Net.HttpStatusCode status) {
        httpStatus = status;
    }
    /// <summary>
    /// The transport status; Success unless the request failed before an HTTP answer came.
    /// </summary>
    public System.Net.WebExceptionStatus ExternalStatus() {
        return webStatus;
    }
    /// <summary>
    /// The HTTP status of the answer.
    /// </summary>
    public System.Net.HttpStatusCode ServerStatus() {
        return httpStatus;
    }
    public System.Net.HttpStatusCode GetStatusCode() {
        // This returns the same value as ServerStatus.
        return httpStatus;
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
