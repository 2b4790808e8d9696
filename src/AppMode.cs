/// <summary>
/// What the data logger is doing: nothing yet, showing live values, recording a log from the
/// connected unit, or playing a log back. Streaming and Logging are one mode under the two names
/// the main window reads: its flags turn Record off and Stop on in Streaming, and its stop body
/// ends a recording in Logging.
/// </summary>
public enum AppMode
{
    Default,
    Online,
    Streaming,
    Logging = Streaming,
    Playback
}
