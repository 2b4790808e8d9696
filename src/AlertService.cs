/*
 * Keeps one window layout state per layout group kind. Configure replaces the whole map, keeping
 * only the kinds whose ChannelFlags attribute shares a flag with the engine kind of the given
 * mode. Kinds without that attribute get no entry.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using App.Charting;

public static class AlertService
{
    private static Dictionary<LayoutGroupKind, WindowLayoutState> layouts = new Dictionary<LayoutGroupKind, WindowLayoutState>();

    /// <summary>
    /// Sets up one empty layout group for each group kind that the engine kind carries.
    /// </summary>
    public static void Configure(EcuMode variant)
    {
        // Any mode other than EV is treated as ICE.
        ChannelFlags engine = variant == EcuMode.EV ? ChannelFlags.EV : ChannelFlags.ICE;
        layouts = new Dictionary<LayoutGroupKind, WindowLayoutState>();
        foreach (LayoutGroupKind kind in Enum.GetValues<LayoutGroupKind>())
        {
            ChannelFlagsAttribute flags = typeof(LayoutGroupKind).GetField(kind.ToString())?.GetCustomAttribute<ChannelFlagsAttribute>();
            if (flags != null && (flags.Flags & engine) != 0)
                layouts[kind] = new WindowLayoutState();
        }
    }
}
