using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace App.Charting
{
    /// <summary>
    /// Reads the tabs that ship with the program for the layout menus: the folder of each layout
    /// group (Layouts/&lt;group&gt;) holds tab files, one serialized tab each (*.json), named after
    /// the tab.
    /// </summary>
    internal static class LayoutReader
    {
        /// <summary>
        /// The tabs of each group that applies to the variant (ChannelFlagsAttribute); the Dynamic
        /// group is the user's own and has none. Groups without tabs are left out.
        /// </summary>
        public static Dictionary<LayoutGroupKind, List<TabSource>> ReadLayouts(EcuMode variant)
        {
            ChannelFlags flag = variant == EcuMode.EV ? ChannelFlags.EV : ChannelFlags.ICE;
            Dictionary<LayoutGroupKind, List<TabSource>> groups = new Dictionary<LayoutGroupKind, List<TabSource>>();
            foreach (LayoutGroupKind kind in Enum.GetValues(typeof(LayoutGroupKind)))
            {
                ChannelFlagsAttribute flags = typeof(LayoutGroupKind).GetField(kind.ToString()).GetCustomAttribute<ChannelFlagsAttribute>();
                if (kind == LayoutGroupKind.Dynamic || (flags != null && (flags.Flags & flag) == 0))
                {
                    continue;
                }
                string folder = Path.Combine(AppPaths.LayoutFolderPath, kind.ToString());
                if (!Directory.Exists(folder))
                {
                    continue;
                }
                List<TabSource> tabs = Directory.GetFiles(folder, "*.json").OrderBy(file => file, StringComparer.OrdinalIgnoreCase)
                    .Select(file => new TabSource(Path.GetFileNameWithoutExtension(file), File.ReadAllText(file))).ToList();
                if (tabs.Count > 0)
                {
                    groups[kind] = tabs;
                }
            }
            return groups;
        }
    }
}
