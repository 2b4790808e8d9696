using System.Collections.Generic;
using System.Text.Json.Serialization;

public sealed class ChannelRegistry
{
    private Dictionary<string, LoggingChannel> _mandatoryChannels = new Dictionary<string, LoggingChannel>();
    private Dictionary<string, LoggingChannel> _optionalChannels = new Dictionary<string, LoggingChannel>();

    /// <summary>
    /// Not tied to either dictionary, so replacing a dictionary through a setter leaves this set as
    /// it was.
    /// </summary>
    [JsonIgnore]
    private HashSet<string> _channelNames = new HashSet<string>();

    /// <summary>
    /// Lower-case names set the JSON member names. The setter replaces the whole dictionary and
    /// accepts null.
    /// </summary>
    public Dictionary<string, LoggingChannel> mandatoryChannels
    {
        get { return _mandatoryChannels; }
        set { _mandatoryChannels = value; }
    }

    public Dictionary<string, LoggingChannel> optionalChannels
    {
        get { return _optionalChannels; }
        set { _optionalChannels = value; }
    }

    /// <summary>Whether the layout's channels are logged; saved with the layout.</summary>
    public bool IsEnabled { get; set; } = true;
}
