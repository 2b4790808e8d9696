/// <summary>
/// What the data logger is doing: nothing yet, showing live values, streaming without a log,
/// recording a log, or playing a log back.
/// </summary>
public enum AppMode
{
    Default,
    Online,
    Streaming,
    Logging,
    Playback
}
