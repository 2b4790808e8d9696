/// <summary>The count the main window shows for the tune; it builds with the tune model.</summary>
public sealed partial class ChannelRegistry
{
    public int CountChannels(Tune tune)
    {
        return GetChannels().Count;
    }
}
