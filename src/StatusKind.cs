/// <summary>
/// What a <see cref="StatusReport"/> tells: a message (Text, Warning, Error), progress, a question,
/// or a state of the operation.
/// </summary>
internal enum StatusKind
{
    Text,
    Warning,
    Error,
    Progress,
    Question,
    Started,
    Connecting,
    Connected,
    Disconnected,
    Finished,
    Downloading,
    Installing,
    Installed,
    Verifying,
    Cancelled,
    Extracting,
    Waiting,
    Idle,
    Failed,
    Timeout,
    NotFound,
    AccessDenied
}
