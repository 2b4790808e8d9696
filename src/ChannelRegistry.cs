/*
 * Keeps logging channels in two groups keyed by name, mandatory and optional. Lookups and full
 * listings draw on both groups, and the mandatory group wins whenever a name appears in both.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

public sealed partial class ChannelRegistry
{
    private Dictionary<string, LoggingChannel> _mandatoryChannels = new Dictionary<string, LoggingChannel>();
    private Dictionary<string, LoggingChannel> _optionalChannels = new Dictionary<string, LoggingChannel>();

    /// <summary>
    /// Excluded from JSON serialization.
    /// </summary>
    [JsonIgnore]
    private HashSet<string> _channelNames = new HashSet<string>();

    public Dictionary<string, LoggingChannel> mandatoryChannels
    {
        get { return _mandatoryChannels; }
        // The setters accept any value, including null, so oeb and GetChannels check each group
        // for null.
        set { _mandatoryChannels = value; }
    }

    public Dictionary<string, LoggingChannel> optionalChannels
    {
        get { return _optionalChannels; }
        set { _optionalChannels = value; }
    }

    /// <summary>Whether the layout's channels are logged; saved with the layout.</summary>
    public bool IsEnabled { get; set; } = true;

    /// <summary>
    /// The channel of that name, mandatory first, or null.
    /// </summary>
    public LoggingChannel oeb(string name)
    {
        if (name == null)
        {
            return null;
        }
        if (_mandatoryChannels != null && _mandatoryChannels.TryGetValue(name, out LoggingChannel channel))
        {
            return channel;
        }
        if (_optionalChannels != null && _optionalChannels.TryGetValue(name, out channel))
        {
            return channel;
        }
        return null;
    }

    /// <summary>
    /// Public alias that forwards to oeb.
    /// </summary>
    public LoggingChannel FindChannel(string name)
    {
        return oeb(name);
    }

    /// <summary>
    /// Every channel to log: the mandatory ones, then the optional ones not already among them.
    /// </summary>
    public List<LoggingChannel> GetChannels()
    {
        List<LoggingChannel> channels = new List<LoggingChannel>();
        // Tracks names already taken. The mandatory group is walked first, so a name found in both
        // groups yields only its mandatory channel. Example: mandatory {x} and optional {x, y}
        // give [mandatory x, optional y].
        HashSet<string> names = new HashSet<string>();
        foreach (Dictionary<string, LoggingChannel> group in new[] { _mandatoryChannels, _optionalChannels })
        {
            if (group == null)
            {
                // A null group is skipped rather than treated as an error.
                continue;
            }
            foreach (KeyValuePair<string, LoggingChannel> entry in group)
            {
                if (names.Add(entry.Key))
                {
                    channels.Add(entry.Value);
                }
            }
        }
        return channels;
    }
}
