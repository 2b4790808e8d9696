using System.Text.Json.Serialization;

/// <summary>
/// A measurement chosen for logging, with its polling interval and whether gaps in it are
/// interpolated.
/// </summary>
public sealed class LoggingChannel
{
    public string loggedChannelName { get; set; }

    public int loggingIntervalMs { get; set; }

    public bool interpolateChannel { get; set; } = true;

    [JsonConstructor]
    public LoggingChannel()
    {
    }

    public LoggingChannel(string name, int intervalMs)
    {
        this.loggedChannelName = name;
        this.loggingIntervalMs = intervalMs;
    }
}
