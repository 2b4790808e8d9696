/*
 * Keeps a named group of tabs for a window layout. Only Name and the uiLayouts list are serialized
 * to JSON; the other public fields hold runtime state and are marked JsonIgnore. Tabs that pass
 * through AppendTabs, whether directly or through add, SetTabs, AddTab or AddTabs, get their Index
 * numbered and their jip pointed back at this group. A list assigned to uiLayouts is used as
 * given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using App.Charting;

public sealed class WindowLayoutState
{
    [JsonIgnore]
    public LayoutData Owner;

    [JsonIgnore]
    public double Scale;

    private string name = ResponseCacheTables.Lookup(1460243006);
    private List<TabItem2> layouts = new List<TabItem2>();

    public WindowLayoutState()
    {
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public List<TabItem2> uiLayouts
    {
        get { return layouts; }
        set { layouts = value; }
    }

    [JsonIgnore]
    public bool IsLayoutPredefined;

    [JsonIgnore]
    public bool IsResizeInProgress;

    [JsonIgnore]
    public double TabScrollOffset;

    /// <summary>Replaces the group's tabs with the given ones, numbered in their order.</summary>
    public void add(List<TabItem2> tabs) => SetTabs(tabs);

    public void SetTabs(List<TabItem2> tabs)
    {
        // SetTabs starts a new list rather than clearing the old one. A caller still holding the
        // earlier list from uiLayouts keeps its contents unchanged.
        layouts = new List<TabItem2>();
        AppendTabs(tabs);
    }

    public void AddTab(TabItem2 tab) => AppendTabs(new List<TabItem2> { tab });

    public void AddTabs(List<TabItem2> tabs) => AppendTabs(tabs);

    /// <summary>Adds the tabs after the existing ones, numbering them on from the last.</summary>
    public void AppendTabs(List<TabItem2> tabs)
    {
        // Numbering continues from the highest Index, not from the count, so gaps are kept. For
        // example, with existing indexes 0, 1 and 4, next is 5, and two new tabs get 5 and 6. An
        // empty group starts at 0.
        int next = layouts.Count == 0 ? 0 : layouts.Max(tab => tab.Index) + 1;
        foreach (TabItem2 tab in tabs)
        {
            // The same tab passed twice is added twice and keeps the later index.
            tab.Index = next++;
            tab.jip = this;
            layouts.Add(tab);
        }
    }

    /// <summary>
    /// Clear empties the list but leaves each removed tab's jip pointing at this group.
    /// </summary>
    public void Clear() => layouts.Clear();

    /// <summary>
    /// Returns the tab with the highest Index, or null when there are none. Because OrderBy is
    /// stable, tabs that share an index resolve to the one that comes later in the list.
    /// </summary>
    public TabItem2 GetLastLayout() => layouts.OrderBy(tab => tab.Index).LastOrDefault();
}
