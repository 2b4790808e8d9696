using System.Collections.Generic;
using App.Charting;

public static class AlertService
{
    /// <summary>
    /// One dictionary, keyed by group kind, is shared across the whole process.
    /// </summary>
    private static Dictionary<LayoutGroupKind, WindowLayoutState> layouts = new Dictionary<LayoutGroupKind, WindowLayoutState>();
}
