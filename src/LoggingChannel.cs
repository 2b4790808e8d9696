/// <summary>
/// A measurement that the data logger records, with its own interval.
/// </summary>
public sealed class LoggingChannel
{
    public LoggingChannel()
    {
    }

    public LoggingChannel(string loggedChannelName, int loggingIntervalMs)
    {
        this.loggedChannelName = loggedChannelName;
        this.loggingIntervalMs = loggingIntervalMs;
    }

    public string loggedChannelName { get; set; }

    public int loggingIntervalMs { get; set; }

    public bool interpolateChannel { get; set; } = true;
}
