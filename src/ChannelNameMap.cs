using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using App.Charting;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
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

internal static partial class ChannelNameMap
{
    static ChannelNameMap()
    {
        // Name lookups ignore case, while the reverse map uses the default equality of DataNode.
        ChannelNameMap.NameToIdentifier = new Dictionary<string, DataNode>(StringComparer.OrdinalIgnoreCase);
        ChannelNameMap.IdentifierToName = new Dictionary<DataNode, string>();
        ChannelNameMap.Register(StringTable.vqk(2071065766), ObjectIdentifiers.Oid34);
        ChannelNameMap.Register(StringTable.vqk(2071065681), ObjectIdentifiers.Oid27);
        ChannelNameMap.Register(StringTable.vqk(2071065664), ObjectIdentifiers.Oid35);
        ChannelNameMap.Register(StringTable.vqk(2071065715), ObjectIdentifiers.Oid28);
        ChannelNameMap.Register(StringTable.vqk(2071065698), ObjectIdentifiers.Oid29);
        ChannelNameMap.Register(StringTable.vqk(2071065629), ObjectIdentifiers.Oid21);
        ChannelNameMap.Register(StringTable.vqk(2071065612), ObjectIdentifiers.Oid31);
        ChannelNameMap.Register(StringTable.vqk(2071065663), ObjectIdentifiers.Oid3);
        ChannelNameMap.Register(StringTable.vqk(2071065646), ObjectIdentifiers.Oid20);
        ChannelNameMap.Register(StringTable.vqk(2071066073), ObjectIdentifiers.Oid14);
        ChannelNameMap.Register(StringTable.vqk(2071066056), ObjectIdentifiers.Oid30);
        ChannelNameMap.Register(StringTable.vqk(2071066107), ObjectIdentifiers.Oid32);
    }

    private static readonly Dictionary<string, DataNode> NameToIdentifier;

    private static readonly Dictionary<DataNode, string> IdentifierToName;
}
