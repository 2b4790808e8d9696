using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace App.Charting
{
    /// <summary>
    /// Reads the predefined tabs offered in the layout menus: one JSON file a tab, in a folder
    /// named after its layout group under the layouts folder. Only the groups made for the ECU's
    /// kind of engine are read.
    /// </summary>
    public static class LayoutReader
    {
        public static Dictionary<LayoutGroupKind, List<TabSource>> ReadLayouts(EcuMode variant)
        {
            Dictionary<LayoutGroupKind, List<TabSource>> groups = new Dictionary<LayoutGroupKind, List<TabSource>>();
            ChannelFlags engine = variant == EcuMode.EV ? ChannelFlags.EV : ChannelFlags.ICE;
            foreach (LayoutGroupKind kind in Enum.GetValues<LayoutGroupKind>())
            {
                ChannelFlagsAttribute flags = typeof(LayoutGroupKind).GetField(kind.ToString())?.GetCustomAttribute<ChannelFlagsAttribute>();
                string folder = Path.Combine(AppPaths.LayoutFolderPath, kind.ToString());
                if (flags == null || (flags.Flags & engine) == 0 || !Directory.Exists(folder))
                    continue;
                List<TabSource> tabs = new List<TabSource>();
                foreach (string file in Directory.GetFiles(folder, "*.json").OrderBy(file => file, StringComparer.OrdinalIgnoreCase))
                {
                    try
                    {
                        string json = File.ReadAllText(file);
                        TabItem2 tab = JsonSerializer.Deserialize<TabItem2>(json, JsonOptions.Options);
                        tabs.Add(new TabSource(string.IsNullOrWhiteSpace(tab?.Name) ? Path.GetFileNameWithoutExtension(file) : tab.Name, json));
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.LogHub.LogError(ex, file);
                    }
                }
                if (tabs.Count > 0)
                    groups[kind] = tabs;
            }
            return groups;
        }
    }
}
