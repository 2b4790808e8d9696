internal static partial class ChannelNameMap
{
    /// <summary>
    /// Maps a channel name to its identifier and back; a name given again replaces the entry.
    /// </summary>
    private static void Register(string name, DataNode identifier)
    {
        ChannelNameMap.NameToIdentifier[name] = identifier;
        ChannelNameMap.IdentifierToName[identifier] = name;
    }
}
